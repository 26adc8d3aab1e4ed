/*
 * Drives Program.Main with scripted console input and checks what it prints: the launch, the menu,
 * blocker dragging, ball sounds, speed limits and scoring. Run swaps in the script and an output
 * buffer before each start. Play and Scores build the input and score line that several tests
 * reuse.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

//each job runs through Program.Main as the game starts; one class, as the engine's state is shared
public class GameTests
{
	/// <summary>
	/// An ended touch at screen point 96,298, which GUI.Button reads as GUI y 182, followed by one
	/// frame. The tests use it to go from the menu to level 2.
	/// </summary>
	const string Play = "touch 0 Ended 96 298\nwait 1\n";

	/// <summary>
	/// Main reads until the StringReader runs out, so each call plays the whole script.
	/// </summary>
	static string Run (string input)
	{
		StringWriter output = new StringWriter();
		System.Console.SetIn(new StringReader(input));
		System.Console.SetOut(output);
		Program.Main();
		return output.ToString();
	}

	static string Scores (int home, int away) { return "screen: Home - " + home + " | Away - " + away + " (turned over)"; }

	[Fact]
	public void LaunchSetsUpThePhoneAndGoesToTheMenu ()
	{
		iPhoneInput.multiTouchEnabled = iPhoneSettings.screenCanDarken = iPhoneSettings.verticalOrientation = false;
		Assert.Equal("level 0\nlevel 1\nscreen: Menu Background | [Play] | [Info]\n", Run(""));
		Assert.True(iPhoneInput.multiTouchEnabled && iPhoneSettings.screenCanDarken && iPhoneSettings.verticalOrientation);
	}

	[Fact]
	public void InfoBackAndPlayStartTheMatch ()
	{
		string output = Run("touch 0 Ended 224 298\nwait 1\ntouch 0 Ended 229 178\nwait 1\n" + Play);
		Assert.Contains("Copyright 2008 ZenviNo.com. | [Back]\nscreen: Menu Background | [Play] | [Info]\nlevel 2\n" + Scores(0, 0), output);
	}

	[Fact]
	public void AFingerBelowMaxTouchesDragsABlockerUntilLifted ()
	{
		string output = Run(Play + "touch 0 Began 160 240\ntouch 4 Began 160 240\ntouch 0 Moved 192 272\nwait 1\nshow\ntouch 0 Ended 192 272\nshow\n");
		Assert.Contains("Blocker(Clone) (1, 0.2, 1) velocity (0, 0, 0)\nBlocker(Clone) Mover (1, 0.2, 1)", output);
		// Moving finger 0 from 160,240 to 192,272 is 32 pixels, one unit, each way. A count of 2
		// means finger 4 made no blocker and nothing was left after the lift.
		Assert.Equal(2, output.Split('\n').Count(line => line.StartsWith("Blocker(Clone)")));
	}

	[Fact]
	public void WallsAndBlockersSoundAtMostOnceAQuarterSecond ()
	{
		string output = Run(Play + "touch 0 Began 160 240\nhit Wall 3\nhit Wall 3\nwait 13\nhit Untagged 3\nhit Blocker 1\n");
		// wait 13 is 0.26 s, past a quarter second, so the blocker hit sounds while the second
		// wall hit stays silent.
		Assert.EndsWith("(turned over)\nsound: Wall Kick at (0, 0.3, 0) volume 1\nsound: Blocker Kick at (0, 0.3, 0) volume 0.5\n", output);
	}

	[Fact]
	public void TheBallIsSlowedToMaxVelocity ()
	{
		string output = Run(Play + "velocity 30 0 40\nwait 1\nshow\nvelocity 3 0 4\nwait 1\nshow\n");
		// Speed 50 is cut to 20 in the same direction, giving 12 and 16, while speed 5 stays.
		Assert.Contains("Ball (0, 0.3, 0) velocity (12, 0, 16)\n", output);
		Assert.Contains("Ball (0, 0.3, 0) velocity (3, 0, 4)\n", output);
	}

	[Fact]
	public void AGoalScoresOnceStopsBlockersThenRestartsTheBall ()
	{
		// Main Camera is the first object each show prints, so splitting on it separates the
		// output before, between and after the two shows.
		string[] shows = Run(Play + "touch 0 Began 160 240\nvelocity 3 0 4\ngoal home\ngoal home\ntouch 1 Began 160 240\nshow\nwait 101\ntouch 2 Began 160 240\nshow\n").Split("Main Camera");
		Assert.EndsWith("sound: Home Goal\n" + Scores(1, 0) + " | Scored\n", shows[0]);
		Assert.DoesNotContain("Blocker(Clone)", shows[1]);
		Assert.EndsWith(Scores(1, 0) + "\n", shows[1]);
		Assert.Contains("Ball (0, 0.3, 0) velocity (0, 0, 0)", shows[2]);
		Assert.Contains("Blocker(Clone)", shows[2]);
	}

	[Fact]
	public void TheTenthGoalWinsAndGoesBackToTheMenu ()
	{
		string output = Run(Play + string.Concat(Enumerable.Repeat("goal away\nwait 101\n", 10)) + "wait 130\n" + Play);
		Assert.Contains(Scores(0, 10) + " | Away Won (turned over)\nlevel 1\nscreen: Menu Background | [Play] | [Info]\nlevel 2\n" + Scores(0, 0) + "\n", output);
	}
}
