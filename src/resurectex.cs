/*
 * If PlayerPrefs "res" is 2 at start, this TextMesh turns green and reads "Resurrection Bought".
 */
using UnityEngine;

public class resurectex : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    if(PlayerPrefs.GetInt("res") == 2)
		{
			GetComponent<TextMesh>().color = Color.green;
			GetComponent<TextMesh>().text = "Resurrection Bought";
		}
	}
}
