/*
 * Has no members, so the Cam Controls object that the match adds does nothing each frame.
 */
using UnityEngine;

[System.Serializable]
public class CamControls : MonoBehaviour 
{
}
