/*
 * Plays a randomly chosen impact clip at a slightly varied pitch on hard collisions.
 */
using UnityEngine;

public class ImpactAudio : MonoBehaviour {
	AudioSource myaudio;
	public AudioClip[] impactSounds;
	
	void Start () {
		myaudio = GetComponent<AudioSource>();
	}
	
	void OnCollisionEnter (Collision collision)
	{
		if (collision.relativeVelocity.magnitude > 2 && !myaudio.isPlaying)
		{
			// Range excludes index 0, and the swap below moves the clip just played into slot 0,
			// so the same clip is never picked twice in a row; with 4 clips, x is 1 to 3.
			int x = Random.Range(1,impactSounds.Length);
			myaudio.clip = impactSounds[x];
		
			myaudio.pitch = 0.9f + 0.1f*Random.value;
			myaudio.PlayOneShot(myaudio.clip);
			impactSounds[x] = impactSounds[0];
			impactSounds[0] = myaudio.clip;
		}
	}
}
