/*
 * Draws a two-page menu in fixed 320x480 coordinates. The main page loads scene index 2 or opens
 * the info page, and the info page has a Back button.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuGUI : MonoBehaviour 
{
	public Texture2D backgroundImage;
	public GUIStyle buttonsStyle;
	public GUIStyle infoTextStyle;
	/// <summary>
	/// Selects the page: 0 shows the main buttons and 1 shows the info text. Any other value shows
	/// only the background.
	/// </summary>
	int displayMenu = 0;
	
	public void Awake () 
	{
		useGUILayout = false;
	}
	
	public void OnGUI () 
	{
		if (backgroundImage)	//load a background for the menu
	        GUI.DrawTexture(new Rect(0, 0, 320, 480), backgroundImage);	
		
		if(displayMenu == 0)
		{
			
	        if(GUI.Button(new Rect(160-118-5,150,118,64), "Play", buttonsStyle))			//play game
	        	Application.LoadLevel(2);
			
			if(GUI.Button(new Rect(160+5,150,118,64), "Info", buttonsStyle))				//display info
				displayMenu = 1;
		}
		else if(displayMenu == 1)
		{
			GUI.Label(new Rect(160, 175, 0, 0), "Play 2on2 or 1on1, up to 4 players.\nUse your finger to kick the ball.\nFirst to score 10 goals wins.\n\nCopyright 2008 ZenviNo.com.", infoTextStyle);			
			
			if(GUI.Button(new Rect(160+10,270,118,64), "Back", buttonsStyle))				//back to main menu
				displayMenu = 0;
		}
	}
}
