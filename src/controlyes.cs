/*
 * Switches between controller models and a fallback object according to the static flags that
 * checkcontroller sets, and its checkcon calls checkit once detection finishes.
 */
using UnityEngine;

public class controlyes : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	public GameObject rightcontroller;
	public GameObject leftcontroller;
	public GameObject oldcontroller;
	public GameObject newcon;
	public void checkit()
	{
		print (checkcontroller.Rcontroller +" L "+ checkcontroller.Lcontroller);
		// Right is tested first, so it wins if both flags are set; when neither is set, only
		// newcon and oldcontroller change.
		if (checkcontroller.Rcontroller == true) {
			newcon.SetActive (true);
			rightcontroller.SetActive (true);
			oldcontroller.SetActive (false);
			leftcontroller.SetActive (false);
		}
		else if (checkcontroller.Lcontroller == true) {
			newcon.SetActive (true);
			leftcontroller.SetActive (true);
			oldcontroller.SetActive (false);
			rightcontroller.SetActive (false);
		}
		else if (checkcontroller.Lcontroller == false && checkcontroller.Rcontroller == false) {
			newcon.SetActive (false);
			oldcontroller.SetActive (true);

		}
	}
}
