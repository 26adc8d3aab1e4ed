using UnityEngine;
using System.Collections;

[System.Serializable]
public class GoalTrigger : MonoBehaviour 
{
	public bool increaseHomeScore = true;
	public AudioSource crowdRoar;
	
	GameObject ball;
	Transform ballTransform;
	Rigidbody ballRigidbody;
	Score score;
	BlockerCreator blockerCreator;
	CamControls camControls;
	GameGUI gameGUI;
	
	bool isBusy = false;	//because the ball can move pretty slowly, the on trigger can be called 3-5 times
			
	public void Start () {
		ball = GameObject.FindWithTag("Soccer Ball");
		ballTransform = ball.transform;
		// Start needs one object tagged Soccer Ball, and that object must have a rigidbody.
		ballRigidbody = ball.rigidbody;
		score = FindObjectOfType( typeof(Score)) as Score;
		blockerCreator = FindObjectOfType( typeof(BlockerCreator)) as BlockerCreator;
		camControls = FindObjectOfType( typeof(CamControls)) as CamControls;
		gameGUI = FindObjectOfType( typeof(GameGUI)) as GameGUI;
	}
 
	public void OnTriggerEnter (Collider other) 
	{
		if (other.CompareTag("Soccer Ball"))
		{
	 		StartCoroutine(ApplyActions ());
		}
	 }
 
	public IEnumerator ApplyActions() 
	{
		// Repeat triggers during the waits are dropped, so one goal counts once.
		if (isBusy)
			yield break;
		
		isBusy = true;
		
		//apply score
		if (increaseHomeScore)
		 	score.homeScore = score.homeScore + 1;
		else
		 	score.awayScore = score.awayScore + 1;
		
		crowdRoar.Play(); 	//play the crowd roar
		
		// Disabling the creator also detonates every existing blocker through its OnDisable.
		blockerCreator.enabled = false;	//turn off creating new blockers
		
		//enable scored graphics
		gameGUI.showHomeScoredImage = increaseHomeScore;
		gameGUI.showAwayScoredImage = !increaseHomeScore;
		
		//wait for the scored graphics to disappear
		yield return new WaitForSeconds (2.0f);
		
		gameGUI.showHomeScoredImage = false;
		gameGUI.showAwayScoredImage = false;	
		
		//check for victory or setup for next round
		if (score.homeScore == 10 || score.awayScore == 10)
		{
			if (score.homeScore == 10)
				gameGUI.showHomeWonImage = true;
			else
				gameGUI.showAwayWonImage = true;
			
			// Ten goals wins; the won image shows for 2.5 seconds before level 1 loads.
			yield return new WaitForSeconds (2.50f);
			
			Application.LoadLevel(1);	//display the main menu
		}
		else	//next round
		{
			blockerCreator.enabled = true;	//turn on creating new blockers
			
			// The ball is stopped before it is recentred, so it carries no old speed into the next
			// round.
			ballRigidbody.velocity = Vector3.zero;
			ballRigidbody.angularVelocity = Vector3.zero;
			
			ballTransform.position = new Vector3(0, 0.3f, 0);
		}
		isBusy = false;		
	} 
}
