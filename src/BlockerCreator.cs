/*
 * Spawns a Blocker where a new touch's ray hits the surface collider and stamps it with that
 * finger id. When the touch ends or is canceled, every blocker with that id is destroyed.
 * Disabling the component destroys all blockers.
 */
using UnityEngine;

[System.Serializable]
public class BlockerCreator : MonoBehaviour 
{
	public Blocker blockerPrefab;
	public int maxTouches = 4;
	public Collider surfaceCollider;
	
	public void Update () 
	{
		foreach(var touch in iPhoneInput.touches) 
		{
			// With maxTouches at 4, only finger ids 0 to 3 create or remove blockers; higher ids
			// are ignored.
			if (touch.fingerId < maxTouches)	//only create a touch if the id is less than the max touches the player can create for their blockers
			{
				if(touch.phase == iPhoneTouchPhase.Began) 
				{
					Ray creationRay = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hit = new RaycastHit();
					if (surfaceCollider.Raycast(creationRay, out hit, 100.0f))
					{
						Blocker blocker = Instantiate(blockerPrefab, hit.point, Quaternion.identity) as Blocker;
						blocker.touchId = touch.fingerId;
					}
				}
				else if (touch.phase == iPhoneTouchPhase.Ended || touch.phase == iPhoneTouchPhase.Canceled)
				{
					Blocker[] blockers = FindObjectsOfType (typeof(Blocker)) as Blocker[];
					foreach (var blocker in blockers) 
					{
						if (touch.fingerId == blocker.touchId)
							blocker.Detonate();
					}
				}
			}
		}
	}
	
	public void OnDisable ()
	{
		Blocker[] blockers = FindObjectsOfType (typeof(Blocker)) as Blocker[];
		foreach (var blocker in blockers) 
		{
			blocker.Detonate(); 
		}	
	}
}
