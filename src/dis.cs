using UnityEngine;
using System.Collections;

public class dis : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnEnable(){
		// Coroutines stop while the object is inactive, so each enable starts a fresh one-second
		// timer.
		StartCoroutine ("disable");
	}

	IEnumerator disable()
	{
		yield return new WaitForSeconds(1);
		gameObject.SetActive (false);
	}
}
