/*
 * Counts down once a second from 8, showing texts and hiding otherstart while the count stays
 * above 2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class notification : MonoBehaviour {
	public GameObject camera1;
	public GameObject aim;
	public Animator STAR;
	public GameObject texts;
	public GameObject otherstart;
	int x;
	bool alwaystrue = true;
	public Text countdown;
	public GameObject red;

	void Start () {
		x = 8;
		StartCoroutine ("exitaftertime");
	}
	IEnumerator exitaftertime()
	{
		while (x > 0) {
			// The number is shown before it is decremented, so the display runs 8 down to 1 and
			// red is hidden in the step that shows 1.
			countdown.text = x.ToString ();
			x = x - 1;
			if (x > 2) { 
				texts.SetActive (true);
				otherstart.SetActive (false);
			}
			if (x < 1) {
				red.SetActive (false);
			}
			yield return new WaitForSeconds (1);
		}
	}
	IEnumerator exitscreen()
	{
		while (alwaystrue == false) {
			yield return new WaitForSeconds (0.25f);
		}
		Destroy (this.gameObject);
	}

	void Update () {
	
	}
}
