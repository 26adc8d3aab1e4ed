/*
 * Caps the rigidbody's speed at maxVelocity each physics step while keeping its direction; a speed
 * of 25 becomes 20.
 */
using UnityEngine;

[System.Serializable]
public class LimitVelocity : MonoBehaviour 
{
	public float maxVelocity = 20.0f;
	Rigidbody myRigidbody;

	public void Start()
	{	
		myRigidbody = rigidbody;
	}
	
	public void FixedUpdate () 
	{
		if (myRigidbody.velocity.magnitude > maxVelocity)
			myRigidbody.velocity = myRigidbody.velocity.normalized * maxVelocity;
	}
}
