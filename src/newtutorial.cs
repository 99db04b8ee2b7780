/*
 * Runs the tutorial from a counter that the tut coroutine raises once a second. It adds dots for
 * the first four ticks, checks for a controller at 5 and shows matching instructions at 8. It
 * shows hammer and ammo tips at 23 and a bomb tip at 33. At 42 it activates the zombie and
 * switches weaponselector to weapon 5, and at 52 it loads the controller scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;


public class newtutorial : MonoBehaviour {
	public GameObject zombie;

	public GameObject hammer;
	public GameObject ammo;

	int x;

	bool controller;

	public Text t;
	void Start () {
		x = 0;
		StartCoroutine ("tut");

	}

	IEnumerator tut()
	{
		// The loop has no exit; loading a scene in Single mode at 52 unloads this object with it.
		while (true) {
			yield return new WaitForSeconds (1f);
			x = x + 1;
			if (x < 5) {
				t.text += ".";
			}

			// The checkcontroller flags are read only here, and the text at 8 uses this result.
			if (x == 5) {

				if (checkcontroller.Lcontroller || checkcontroller.Rcontroller) {
					controller = true;
				} else {
					controller = false;
				}
				if (controller == true) {
					t.text += "Controller Found!";
				}
				if (controller == false) {
					t.text += "No Controller Found";
				}
			}
			if (x == 8) {
				if (controller == true) {
					t.text = "To recalibrate your controller hold the 'home' button on the remote\nPoint your controller to aim, pull the trigger to fire\n\nif you have unlocked movement use the touchpad to walk around the room and push the touchpad in to run\n\nShoot the ceiling to reload";
				}


				if (controller == false) {
					t.text = "Tap the touchpad on the side of your headset to shoot\n\nif you have unlocked movement swipe the touchpad forward or backwards to move\n\nShoot the ceiling to reload";
				}
			}

			if (x == 23) {
				t.text = "Shoot a hammer to rebuild the barrier\n\n"+
					"Shoot a weapon to purchase that weapon, if you run out of ammo an ammo box "+
					"will appear for you to purchase more ammo\n\n";
				// The hammer and ammo objects stay visible from 23 until 40.
				hammer.SetActive (true);
				ammo.SetActive (true);
			}

			if (x == 33) {
				t.text = "If a bomb appears in the room, shoot the bomb to kill all the zombies!";

			}

			if (x == 40) {
				t.text = "The game will load in 10 seconds";
				hammer.SetActive (false);
				ammo.SetActive (false);
			}
			if (x == 42) {
				zombie.SetActive (true);
				GameObject.Find ("playerController").GetComponent<weaponselector> ().currentWeapon = 5;
				// Moves this object down to y -10 once the zombie is active.
				this.transform.position = new Vector3 (0, -10, 0);
			}
			if (x == 52) {
				SceneManager.LoadScene ("controller", LoadSceneMode.Single);
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
