using UnityEngine;

[System.Serializable]
public class Blocker : MonoBehaviour 
{
	public int touchId = 0;
	
	GameObject mover;
	FixedJoint moverJoint;
	Transform moverTransform;
	Rigidbody moverRigidbody;
	
	Rigidbody myRigidbody;
	Transform myTransform;
	
	//this blocker class will create another empty gameobject which is used to move the blocker
	
	public void Start () 
	{
		myTransform = transform;
		
		//create a rigidbody for the blocker
		myRigidbody = gameObject.AddComponent (typeof (Rigidbody)) as Rigidbody;
		myRigidbody.drag = 0;
		myRigidbody.angularDrag = 0;
		myRigidbody.useGravity = false;
		myRigidbody.freezeRotation = true;
		myRigidbody.interpolation = RigidbodyInterpolation.None;

		//create the mover go for this blocker
		mover = new GameObject (gameObject.name + " Mover");		
		moverTransform = mover.transform;
		
		//create a kinematic rigidbody for the mover
		moverRigidbody = mover.AddComponent (typeof (Rigidbody)) as Rigidbody;
		// Update moves only this kinematic mover. The FixedJoint drags the blocker's dynamic body
		// after it, so the blocker still collides as a physics body.
		moverRigidbody.isKinematic = true;
		moverRigidbody.drag = 0;
		moverRigidbody.angularDrag = 0;
		moverRigidbody.useGravity = false;
		moverRigidbody.freezeRotation = true;		
		moverRigidbody.interpolation = RigidbodyInterpolation.None;	
		
		//attach a joint between the mover and the blocker
		moverJoint = mover.AddComponent (typeof (FixedJoint)) as FixedJoint;

		// The mover is placed on the blocker before connecting, so the joint holds them together
		// with no offset.
		moverTransform.position = myTransform.position;
		moverJoint.connectedBody = myRigidbody;
		
		var allColliders = FindObjectsOfType(typeof(Collider)) as Collider[];
		for(int i = 0, l = allColliders.Length; i < l; i++)
		{
			// Only colliders that exist at Start are ignored, which leaves the ball as the only
			// thing this blocker hits.
			if (allColliders[i].tag != "Soccer Ball" && allColliders[i] != collider) 	//non player colliders
				Physics.IgnoreCollision( collider, allColliders[i] , true);
		}
	}
	
	public void Update () 
	{
		// If no finger matches touchId, the default touch stays, and its phase is not Moved, so
		// the blocker stays put.
		iPhoneTouch myTouch = new iPhoneTouch();
		foreach(var touch in iPhoneInput.touches)
		{
			if (touch.fingerId == touchId)
				myTouch = touch;
		}
		
		if (myTouch.phase == iPhoneTouchPhase.Moved)
		{
			Ray moveRay = Camera.main.ScreenPointToRay(myTouch.position);
			int plyrGdLayer = LayerMask.NameToLayer("Player Guide");
			RaycastHit hit = new RaycastHit();
			// Only the Player Guide layer is hit, so the blocker follows the finger across that
			// surface.
			if(Physics.Raycast(moveRay, out hit, Mathf.Infinity, 1<<plyrGdLayer))
				moverTransform.position = hit.point;
		}
	}
	
	public void Detonate () {
		// The mover is a separate object and would outlive the blocker if left.
		Destroy (mover);
		Destroy (gameObject);
	}
}
