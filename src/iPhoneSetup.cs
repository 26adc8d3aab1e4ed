/*
 * On Awake, turns on multi-touch input, sets vertical orientation and lets the screen darken.
 */
using UnityEngine;

[System.Serializable]
public class iPhoneSetup : MonoBehaviour 
{
	public void Awake () 
	{
		iPhoneInput.multiTouchEnabled = true;
		iPhoneSettings.screenCanDarken = true;
		iPhoneSettings.verticalOrientation = true;
	}
}
