using UnityEngine;

public class money : MonoBehaviour {
	public TextMesh mon;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Shows the saved bank as currency with no decimals, using the current culture.
		mon.text = "Bank: " + PlayerPrefs.GetInt ("bank").ToString("C0");
	}
}
