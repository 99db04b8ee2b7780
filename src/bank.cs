/*
 * Shows the PlayerPrefs "total" value as "Bank: $" text on this TextMesh; calling banky refreshes
 * it.
 */
using UnityEngine;


public class bank : MonoBehaviour {
	int money;
	bool alwaystrue = true;
	// Use this for initialization
	void Start () {
		banky ();
	}
	public void banky()
	{
		money = PlayerPrefs.GetInt ("total");
		transform.GetComponent<TextMesh> ().text = "Bank: $" + money.ToString ();
	}
}
