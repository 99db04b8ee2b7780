using UnityEngine;
using UnityEngine.UI;

public class bankkk : MonoBehaviour {
	public Text text;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		// The value is read from saved settings every frame, so the text follows changes made by
		// other scripts.
		text.text = PlayerPrefs.GetInt ("bank").ToString();
	}
}
