/*
 * Draws the score labels and the scored and won banners in fixed pixel positions around centre
 * 160,240, switched on by the public flags. The away items are rotated 180 degrees so they read
 * from the opposite end.
 */
using UnityEngine;

[System.Serializable]
public class GameGUI : MonoBehaviour 
{
	public bool showHomeScoredImage = false;
	public bool showAwayScoredImage = false;
	public bool showAwayWonImage = false; 
	public bool showHomeWonImage = false; 
	public bool showScores = true;
	public Texture2D scoredImage;
	public Texture2D homeWonImage;
	public Texture2D awayWonImage;	
	public GUIStyle homeStyle;
	public GUIStyle awayStyle;
	Score score;
	
	public void Awake () {
		useGUILayout = false;
	}
	
	public void Start ()
	{
		score = FindObjectOfType( typeof(Score)) as Score;	
	}
	
	public void OnGUI () 
	{
		if (showScores)
		{
			GUI.Label(new Rect(160, 480, 0, 0), "Home - " + score.homeScore, homeStyle);
			
			// Translating, then rotating 180 degrees, puts the label origin at top centre (160,0)
			// with its text upside down.
			GUI.matrix = Matrix4x4.TRS(new Vector3(160,0,0), Quaternion.Euler(0,0,180), Vector3.one);		
			GUI.Label(new Rect(0,0,0,0), "Away - " + score.awayScore, awayStyle);
			GUI.matrix = Matrix4x4.identity;			
		}
		
		if (showHomeScoredImage)
	        GUI.DrawTexture(new Rect(160-150, 360-85, 300, 170), scoredImage);

		if (showAwayScoredImage)
		{
			// The rotated 300x170 rect covers x 10 to 310 and y 35 to 205, mirroring the home
			// banner at y 275 to 445.
			GUI.matrix = Matrix4x4.TRS(new Vector3(160+150,120+85,0), Quaternion.Euler(0,0,180), Vector3.one);
	        GUI.DrawTexture(new Rect(0,0, 300, 170), scoredImage);
			GUI.matrix = Matrix4x4.identity;
	    }	
		
		if (showHomeWonImage)
			GUI.DrawTexture(new Rect(160-155, 240-129, 310, 258), homeWonImage);		
		
		if (showAwayWonImage)
		{
			GUI.matrix = Matrix4x4.TRS(new Vector3(160+155,240+129,0), Quaternion.Euler(0,0,180), Vector3.one);
			GUI.DrawTexture(new Rect(0,0, 310, 258), awayWonImage);
			GUI.matrix = Matrix4x4.identity;
		}
    }
}
