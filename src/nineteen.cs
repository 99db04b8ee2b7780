/*
 * Plays the M1911 object's Ready clip at Start and its default clip on each left mouse press.
 */
using UnityEngine;

public class nineteen : MonoBehaviour {
	public Animation anim;

	void Start () {
		anim = GetComponent<Animation> ();
		GameObject.Find ("M1911").GetComponent<Animation> ().Play ("Ready");
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			print ("FIRE");
			GameObject.Find ("M1911").GetComponent<Animation> ().Play ();
		}
	}
}
