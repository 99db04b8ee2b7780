/*
 * Plays Reload at Start, then calls the default Play each frame.
 */
using UnityEngine;

public class nine : MonoBehaviour {
	public Animation anim;

	void Start () {
		anim = GetComponent<Animation> ();
		anim.Play ("Reload");
	}

	void Update () {
		anim.Play ();
	}
}
