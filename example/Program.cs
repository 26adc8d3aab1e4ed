// the Unity player's part: builds the levels from the game's classes, loads level 0 and runs frames from typed input
using UnityEngine;

public class Program
{
	/// <summary>
	/// Built once in Main, into the object list that the first level load in RunFrame replaces. It
	/// therefore gets no messages and no level search finds it, but Instantiate can still copy it.
	/// </summary>
	static Blocker blockerPrefab;
	/// <summary>
	/// Set each time Match builds a level. The hit, goal and velocity commands use it, so before
	/// the first match they throw on null.
	/// </summary>
	static BallSoundsController ball;

	public static void Main ()
	{
		blockerPrefab = Make("Blocker", 0, typeof(Collider), typeof(Blocker)) as Blocker;	//made before the levels, so out of them
		blockerPrefab.gameObject.tag = "Blocker";
		// An index given to LoadLevel picks from this array: 0 is Launch, 1 is Menu and 2 is
		// Match.
		Application.levels = new System.Action[] { Launch, Menu, Match };
		Application.LoadLevel(0);
		Frame();	//level 0, which asks for the menu
		// LoadLevel only records an index and the next RunFrame builds that level, so the menu
		// that level 0 asks for appears in this second frame.
		Frame();
		string line;
		// Each line is one command with its words split on single spaces, and input ends when
		// ReadLine gives null.
		while ((line = System.Console.ReadLine()) != null)
			Command(line.Split(' '));
	}

	static void Launch () { Make("Setup", 0, typeof(iPhoneSetup), typeof(LoadGame)); }
	static void Menu () { (Make("Main Menu", 0, typeof(MainMenuGUI)) as MainMenuGUI).backgroundImage = new Texture2D { name = "Menu Background" }; }

	static void Match ()
	{
		// At height 10 the camera sits above every plane made here, and the engine's
		// Collider.Raycast only hits a plane when the ray starts at or above it.
		Make("Main Camera", 10, typeof(Camera));
		Make("Score", 0, typeof(Score));
		GameGUI gameGUI = Make("Game GUI", 0, typeof(GameGUI)) as GameGUI;
		gameGUI.scoredImage = new Texture2D { name = "Scored" };
		gameGUI.homeWonImage = new Texture2D { name = "Home Won" };
		gameGUI.awayWonImage = new Texture2D { name = "Away Won" };
		Make("Cam Controls", 0, typeof(CamControls));
		// Make hands back the last listed component, so BallSoundsController goes last.
		ball = Make("Ball", 0.3f, typeof(Rigidbody), typeof(Collider), typeof(LimitVelocity), typeof(BallSoundsController)) as BallSoundsController;
		ball.gameObject.tag = "Soccer Ball";
		ball.wallSounds = new AudioClip[] { new AudioClip { name = "Wall Kick" } };
		ball.blockerSounds = new AudioClip[] { new AudioClip { name = "Blocker Kick" } };
		Make("Wall", 0, typeof(Collider)).gameObject.tag = "Wall";
		foreach (bool home in new bool[] { true, false })
		{
			GoalTrigger goal = Make(home ? "Home Goal" : "Away Goal", 0, typeof(Collider), typeof(GoalTrigger)) as GoalTrigger;
			goal.increaseHomeScore = home;
			goal.crowdRoar = goal.gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		}
		BlockerCreator blockerCreator = Make("Blocker Creator", 0, typeof(BlockerCreator)) as BlockerCreator;
		blockerCreator.surfaceCollider = Make("Pitch", 0, typeof(Collider)) as Collider;
		blockerCreator.blockerPrefab = blockerPrefab;
		Make("Player Guide", 0.2f, typeof(Collider)).gameObject.layer = LayerMask.NameToLayer("Player Guide");
	}

	//a new object at that height, giving back the last of its components
	static Component Make (string name, float height, params System.Type[] types)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(0, height, 0);
		// With no types, this stays null and Make returns null.
		Component last = null;
		foreach (System.Type type in types)
			last = go.AddComponent(type);
		return last;
	}

	/// <summary>
	/// With no touches passed, the array is empty, so each touch lasts exactly one frame.
	/// </summary>
	static void Frame (params iPhoneTouch[] touches)
	{
		iPhoneInput.touches = touches;
		Application.RunFrame();
	}

	/// <summary>
	/// The commands are touch finger phase x y, wait frames, hit tag speed, goal home-or-away,
	/// velocity x y z, and show. Phase names must match iPhoneTouchPhase exactly, and any other
	/// first word does nothing.
	/// </summary>
	static void Command (string[] word)
	{
		if (word[0] == "touch")
			Frame(new iPhoneTouch { fingerId = int.Parse(word[1]), phase = System.Enum.Parse<iPhoneTouchPhase>(word[2]), position = new Vector2 { x = float.Parse(word[3]), y = float.Parse(word[4]) } });
		else if (word[0] == "wait")
			for (int i = int.Parse(word[1]); i > 0; i--)
				Frame();
		else if (word[0] == "hit" && GameObject.FindWithTag(word[1]))
			ball.OnCollisionEnter(new Collision { gameObject = GameObject.FindWithTag(word[1]), relativeVelocity = new Vector3(float.Parse(word[2]), 0, 0), contacts = new ContactPoint[] { new ContactPoint { point = ball.transform.position } } });
		else if (word[0] == "goal")
		{
			// After goal, any word but home picks the away goal.
			foreach (GoalTrigger goal in Object.FindObjectsOfType(typeof(GoalTrigger)))
				if (goal.increaseHomeScore == (word[1] == "home"))
					goal.OnTriggerEnter(ball.collider);
		}
		else if (word[0] == "velocity")
			ball.rigidbody.velocity = new Vector3(float.Parse(word[1]), float.Parse(word[2]), float.Parse(word[3]));
		else if (word[0] == "show")
			foreach (Transform t in Object.FindObjectsOfType(typeof(Transform)))
				System.Console.WriteLine(t.gameObject.name + " " + t.position + (t.rigidbody ? " velocity " + t.rigidbody.velocity : ""));
	}
}
