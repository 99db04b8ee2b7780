using UnityEngine;

public class perks : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// A value of 2 means the movement upgrade was bought.
		if (PlayerPrefs.GetInt ("movement") == 2) {
			GetComponent<TextMesh> ().color = Color.green;
			GetComponent<TextMesh> ().text = "Movement Bought";
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
