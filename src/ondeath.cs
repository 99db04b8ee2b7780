using UnityEngine;
using System.Collections;

public class ondeath : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (sec ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void stoptext()
	{
		// Detaching leaves the text where it is when its parent moves or is destroyed.
		transform.parent = null;
	}

	IEnumerator sec()
	{
		yield return new WaitForSeconds (3f);
		this.transform.parent = null;
	}
}
