/*
 * Loads the scene at build index 1 as soon as it starts.
 */
using UnityEngine;

[System.Serializable]
public class LoadGame : MonoBehaviour 
{
	public void Start () 
	{
		Application.LoadLevel(1);
	}
}
