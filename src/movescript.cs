/*
 * Moves the player rig inside a rectangle of x -21 to 34 and z -9 to 34, at the height it had at
 * Start. Five seconds after Start, fivesec picks the camera to steer by and sets whether a
 * controller is present. Without a controller, the left thumbstick and touchpad swipes move the
 * rig along that camera. With one, the controller touchpad moves it, and pressing the touchpad
 * doubles the speed. Positions past an edge are pulled back half a unit inside.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class movescript : MonoBehaviour {

	public float speed;
	string dir;
	public Text dtext;

	bool touch;
	public GameObject FPCAM;
	float ypos;

	public GameObject oldfp;
	public GameObject newfp;

	/// <summary>
	/// False until fivesec runs, so the thumbstick and swipe paths are the ones used first.
	/// </summary>
	bool controller;

	IEnumerator fivesec()
	{
		yield return new WaitForSeconds (5f);
		if (checkcontroller.Lcontroller || checkcontroller.Rcontroller) {
			FPCAM = newfp;
			controller = true;
		} else {
			FPCAM = oldfp;
			controller = false;
		}
	}
	/// <summary>
	/// Speed for the controller path; it is set after the move it scales, so it is zero on the
	/// first controller frame and a press or release shows one frame late.
	/// </summary>
	float realspeed;

	void Start () {
		StartCoroutine ("fivesec");
		ypos = this.transform.position.y;



		// Registers the swipe handler, which is removed again in OnDestroy, and raises the CPU and
		// GPU levels to 3.
		OVRTouchpad.Create();
		OVRTouchpad.TouchHandler += HandleTouchHandler;

		OVRPlugin.gpuLevel = 3;
		OVRPlugin.cpuLevel = 3;
	}

	// The touchpad event outlives the scene, so the handler leaves it with this object.
	void OnDestroy () {
		OVRTouchpad.TouchHandler -= HandleTouchHandler;
	}

	/// <summary>
	/// Only without a controller: a left swipe sets forward, a right swipe sets backward, and any
	/// other touch event, a single tap included, sets touch and stops swipe movement.
	/// </summary>
	void HandleTouchHandler(object sender, System.EventArgs e)
	{
		if (controller == false) {
			touch = true;
			OVRTouchpad.TouchArgs touchArgs = (OVRTouchpad.TouchArgs)e;
			if (touchArgs.TouchType == OVRTouchpad.TouchEvent.SingleTap) {
				touch = true;
			}
			if (touchArgs.TouchType == OVRTouchpad.TouchEvent.Left) {
				touch = false;
				dir = "fwd";
			}
			if (touchArgs.TouchType == OVRTouchpad.TouchEvent.Right) {
				touch = false;
				dir = "bkwd";
			}
		}
	}

	IEnumerator move(string t)
	{
		while (touch == false) {
			if (t == "fwd") {
				transform.position += FPCAM.transform.forward * Time.deltaTime * speed;
			} 
			if (t == "bkwd") {
				transform.position -= FPCAM.transform.forward * Time.deltaTime * speed;
			}
			yield return new WaitForSeconds(.1f);
		}
	}
	Vector2 v;
	void Update () {
		// Moves run only while the rig is strictly inside the bounds; the clamps below pull it
		// back in so that later frames move again.
		if (transform.position.x > -21) {
			if (transform.position.x < 34) {
				if (transform.position.z > -9) {
					if (transform.position.z < 34) {

							transform.position = new Vector3 (transform.position.x, ypos, transform.position.z);

						if (controller == false) {
							// A dead zone of 0.05 on each stick axis; the stick's deflection
							// scales the step.
							if (Input.GetAxis ("Oculus_GearVR_LThumbstickY") > .05 || Input.GetAxis ("Oculus_GearVR_LThumbstickY") < -.05) {
								transform.position += FPCAM.transform.forward * Time.deltaTime * speed * Input.GetAxis ("Oculus_GearVR_LThumbstickY");
							}
							if (Input.GetAxis ("Oculus_GearVR_LThumbstickX") > .05 || Input.GetAxis ("Oculus_GearVR_LThumbstickX") < -.05) {
								transform.position += FPCAM.transform.right * Time.deltaTime * speed * Input.GetAxis ("Oculus_GearVR_LThumbstickX");
							}
						if (transform.position.x > -21) {
							if (transform.position.x < 34) {
								if (transform.position.z > -9) {
									if (transform.position.z < 34) {
									
										// A swipe keeps moving the rig every frame until another
										// touch event sets touch again.
										if (touch != true) {
											if (dir == "fwd") {
												transform.position += FPCAM.transform.forward * Time.deltaTime * speed;
											}
											if (dir == "bkwd") {
												transform.position -= FPCAM.transform.forward * Time.deltaTime * speed;
											}
										}
									}
								}
							}
						}
					} 
						if (controller == true) {

									// Touchpad y moves the rig along the camera's forward axis and
									// x along its right axis, both scaled by realspeed.
									transform.position += FPCAM.transform.forward * Time.deltaTime * realspeed * OVRInput.Get (OVRInput.Axis2D.PrimaryTouchpad, OVRInput.Controller.Active).y;
									transform.position += FPCAM.transform.right * Time.deltaTime * realspeed* OVRInput.Get (OVRInput.Axis2D.PrimaryTouchpad, OVRInput.Controller.Active).x;
				
							if (OVRInput.Get(OVRInput.Button.PrimaryTouchpad, OVRInput.Controller.Active))
							{
								realspeed = speed * 2;
							}
							else
							{
								realspeed = speed;
							}
						}

						// Stepping past an edge puts the rig 0.5 inside it, for example x 34.2
						// becomes 33.5.
						if (transform.position.x < -21) {
							transform.position = new Vector3 (-20.5f, transform.position.y, transform.position.z);
						}
						if (transform.position.x > 34) {
							transform.position = new Vector3 (33.5f, transform.position.y, transform.position.z);
						}
						if (transform.position.z < -9) {
							transform.position = new Vector3 (transform.position.x, transform.position.y, -8.5f);
						}
						if (transform.position.z > 34) {
							transform.position = new Vector3 (transform.position.x, transform.position.y, 33.5f);
						}
					}
				}
			}
		}
	}
}
