/*
 * Grants a one-time bonus unless the PlayerPrefs key first is already 2. It counts 9 down to 0,
 * adds 50000 to bank and saves when the count reaches 2, and deactivates itself at 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class notification2 : MonoBehaviour {
	public GameObject camera1;
	public GameObject aim;
	public Animator STAR;
	int x;
	public Text countdown;

	void Start () {
		if (PlayerPrefs.GetInt ("first") == 2) {
			Destroy (this.gameObject);
		}
		x = 10;
		StartCoroutine ("exitaftertime");
	}
	IEnumerator exitaftertime()
	{
		while (x > 0) {
			x = x - 1;
			countdown.text = x.ToString ();
			if (x == 2) {
				int b = PlayerPrefs.GetInt ("bank");
				b = b + 50000;
				// Setting first to 2 here makes Start destroy this object on later loads.
				PlayerPrefs.SetInt ("first", 2);
				PlayerPrefs.SetInt ("bank", b);
				PlayerPrefs.Save ();
			}
			if (x < 1) {
				gameObject.SetActive (false);
			}
			yield return new WaitForSeconds (1);
		}
	}

	void Update () {
	
	}
}
