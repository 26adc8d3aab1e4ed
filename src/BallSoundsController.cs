/*
 * Plays a random clip at the contact point when this object hits a Wall- or Blocker-tagged object.
 * Volume scales with impact speed, and a shared timestamp keeps sounds at least minSoundPlay
 * seconds apart.
 */
using UnityEngine;

[System.Serializable]
public class BallSoundsController : MonoBehaviour 
{
	public AudioClip[] wallSounds;
	public AudioClip[] blockerSounds;
	public float minSoundPlay = 0.25f;
	
	/// <summary>
	/// Starting at -10 lets the first collision pass the gap check for any minSoundPlay under 10
	/// seconds.
	/// </summary>
	private float lastPlay = -10.0f;
	
	public void OnCollisionEnter (Collision collision) 
	{
		if (Time.time > lastPlay + minSoundPlay)
		{
			ContactPoint contact = collision.contacts[0];
	 		// A relative speed of 2 or more gives full volume; a speed of 1 gives 0.5.
	 		float volume = Mathf.Clamp01(collision.relativeVelocity.magnitude / 2.0f);
			
	 		if (collision.gameObject.tag == "Wall")
			{
				AudioSource.PlayClipAtPoint(wallSounds[Random.Range(0, wallSounds.Length)], contact.point, volume);
				// Only hits that play a sound reset the timer, so untagged contacts never delay a
				// later sound.
				lastPlay = Time.time;
			}
	 		else if (collision.gameObject.tag == "Blocker")
			{
				AudioSource.PlayClipAtPoint(blockerSounds[Random.Range(0, blockerSounds.Length)], contact.point, volume);
				lastPlay = Time.time;
			}
		}
	 }
}
