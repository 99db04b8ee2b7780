/*
 * Runs a gaze-driven main menu. Three seconds after Start, Update casts a ray along the camera's
 * forward axis each frame and highlights the Continue, Upgrades or Quit object the ray hits. Fire
 * or the right index trigger over Continue or Upgrades shows the load object, limits rendering to
 * one layer and loads that scene. Over Quit, the same input quits the application.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class menuscript : MonoBehaviour {
	Transform temp;
	public Camera camera1;
	bool colorchange = true;
	Color og;
	GameObject pistol;
	//UI animators
	public Animator start;
	public Animator CON;
	public Animator UPG;
	public Animator QUI;
	public GameObject aim;
	bool trueonce =true;
	public GameObject load;

	void Start () {
		pistol = GameObject.Find("arms@pistol2");
		d = false;
		StartCoroutine("delay");
	}
	bool d;
	/// <summary>
	/// Update does nothing until this sets d after three seconds.
	/// </summary>
	IEnumerator delay()
	{
		yield return new WaitForSeconds(3f);
		d = true;
	}
	// Update is called once per frame

	void Update () {
		if (d == true) {
			RaycastHit hit;
			Vector3 direction = camera1.transform.forward;
			Ray ray = new Ray (camera1.transform.position, direction);

			if (Physics.Raycast (ray, out hit)) {
				// The aim marker sits a fixed 5 units along the ray, not at the hit point.
				aim.transform.position = ray.GetPoint (5);
				if (hit.transform.gameObject.name == "Continue") {
					CON.SetBool ("mouseover", true);
					if (Input.GetButton ("Fire1") || Input.GetAxis ("Fire1") > 0.1 || Input.GetAxis ("Oculus_GearVR_RIndexTrigger") > 0.1) {
						load.SetActive (true);
						// A single bit shifted to the Ladder layer's index, so only that layer is
						// drawn while the scene loads.
						camera1.cullingMask = 1 << LayerMask.NameToLayer ("Ladder");
						SceneManager.LoadScene ("controller", LoadSceneMode.Single);
					}
				} else {
					CON.SetBool ("mouseover", false);
				}

				if (hit.transform.gameObject.name == "Upgrades") {
					UPG.SetBool ("mouseover", true);
					if (Input.GetButton ("Fire1") || Input.GetAxis ("Fire1") > 0.1 || Input.GetAxis ("Oculus_GearVR_RIndexTrigger") > 0.1) {
						load.SetActive (true);
						camera1.cullingMask = 1 << LayerMask.NameToLayer ("Ladder");
						SceneManager.LoadScene ("upgrades", LoadSceneMode.Single);
					}
				} else {
					UPG.SetBool ("mouseover", false);
				}
				if (hit.transform.gameObject.name == "Quit") {
					QUI.SetBool ("mouseover", true);
					if (Input.GetButton ("Fire1") || Input.GetAxis ("Fire1") > 0.1 || Input.GetAxis ("Oculus_GearVR_RIndexTrigger") > 0.1) {
						Application.Quit();
					}
				} else {
					QUI.SetBool ("mouseover", false);
				}
			}
		}
	}
}
