/*
 * After 2.5 seconds, shows girl and flips both lights every frame through off and on, which start
 * each other; after eleven off passes it disables this object and destroys girl.
 */
using UnityEngine;
using System.Collections;

public class scarylight : MonoBehaviour {

	float rand;
	public GameObject light;
	public GameObject light2;
	int y;
	public GameObject girl;
	bool alwaystrue = true;

	// Use this for initialization
	void Start () 
	{
		y = 0;
		StartCoroutine (flicker ());
	}

	IEnumerator on()
	{
		while (light.activeSelf)
		{
			light.SetActive(false);
			light2.SetActive(false);
		}
		yield return null;
		StartCoroutine (off ());
	}

	IEnumerator off()
	{
		while (!light.activeSelf)
		{
			light.SetActive(true);
			light2.SetActive(true);
		}
		yield return null;
		StartCoroutine (on ());
		// y counts the passes through off, so the eleventh pass is the first to exceed 10.
		y++;
		if(y > 10)
		{
            gameObject.SetActive(false);
			DestroyImmediate(girl);
		}
	}

	IEnumerator flicker()
	{
		yield return new WaitForSeconds(2.5f);
		StartCoroutine(off());
		girl.SetActive (true);
	}
}
