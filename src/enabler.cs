/*
 * Deactivates its own GameObject half a second after each activation, using a coroutine started
 * from both Start and OnEnable.
 */
using UnityEngine;
using System.Collections;

public class enabler : MonoBehaviour {
	bool alwaysfalse;
	// Use this for initialization
	void Start () {
	alwaysfalse = false;
		StartCoroutine (onesec ());
	}
	void OnEnable(){
		StartCoroutine (onesec ());
	}
	IEnumerator onesec(){
		while (alwaysfalse == true) 
		{
		}

		yield return new WaitForSeconds (.5f);
		gameObject.SetActive (false);
	}
}
