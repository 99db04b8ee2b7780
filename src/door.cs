using UnityEngine;

public class door : MonoBehaviour {
	Animator anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Opens once level 3 is reached; the flag is never cleared here.
		if (GameObject.Find ("SpawnObject").GetComponent<spawn> ().level ==3) {
			anim.SetBool ("door", true);
		}
	}
}
