/*
 * Holds both sides' goal counts, which other scripts read and increment.
 */
using UnityEngine;

[System.Serializable]
public class Score : MonoBehaviour 
{
	public int homeScore = 0;
	public int awayScore = 0;
}
