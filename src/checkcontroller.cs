/*
 * Detects whether a left or right tracked remote is active, stores the result in the static
 * Rcontroller and Lcontroller flags, and shows progress in the debug text. checkcon polls up to
 * ten times at one-second intervals. It then calls controlyes.checkit on the same GameObject and
 * hands off to keepchecking, which polls every three seconds until the controller state changes
 * and then restarts checkcon.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class checkcontroller : MonoBehaviour {
	bool iscon;
	public static bool Rcontroller;
	public static bool Lcontroller;
	public Text debug;
	int x;
	bool kc;
	// Use this for initialization
	void Start () {
		x = 10;
		iscon = true;
		StartCoroutine ("checkcon");


	}
	IEnumerator checkcon(){
		debug.text = OVRInput.GetActiveController() + "Checking for GearVR Controller";
		iscon = true;
		x = 10;
		while (x > 0) {
			debug.text = debug.text + ".";

			x--;
			yield return new WaitForSeconds (1);
			if(OVRInput.GetActiveController() == OVRInput.Controller.LTrackedRemote )
			{
				Lcontroller = true;
				debug.text = "Left Controller Found";
				// Setting x to zero ends the polling loop after this pass.
				x = 0;
				Rcontroller = false;

				kc = true;
			}
			if (OVRInput.GetActiveController () == OVRInput.Controller.RTrackedRemote) {
				Rcontroller = true;
				debug.text = "Right Controller Found";
				x = 0;
				kc = true;
				Lcontroller = false;
			} 


			if (OVRInput.GetActiveController () == OVRInput.Controller.None) 
			{
				debug.text = " Controller: " + OVRInput.GetActiveController ();
				kc = false;
				Rcontroller = false;
				Lcontroller = false;
			} 



		}
		StartCoroutine (keepchecking (kc));
		GetComponent<controlyes> ().checkit ();

	}
	/// <summary>
	/// con is the state that checkcon found; a change in either direction clears iscon, which ends
	/// this loop and restarts detection.
	/// </summary>
	IEnumerator keepchecking(bool con){
		while (iscon == true) {
			yield return new WaitForSeconds (3f);

			if (con) {
				debug.text = debug.text + "c";
				if (OVRInput.GetActiveController () == OVRInput.Controller.None) {
					debug.text = "Controller lost... switching headset touch";
					iscon = false;
				}

			} else {
				debug.text = debug.text + "n";

				if (OVRInput.GetActiveController () == OVRInput.Controller.LTrackedRemote ||OVRInput.GetActiveController () == OVRInput.Controller.RTrackedRemote) {
					debug.text = "Controller detected, swiching to controller mode";
					iscon = false;
				}

			}
		}
		StartCoroutine ("checkcon");

	}
}
