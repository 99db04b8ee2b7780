/*
 * A simpler weapon driver fired by a single tap on the Gear VR touchpad. fire plays the animation,
 * spends a round, raycasts from FPCAM, sends Damage up the hit object's hierarchy and then
 * refreshes ammotext. An empty magazine leads to reloadgun, or, for the shotgun2reloadonce reload,
 * to the shell-by-shell coroutine pair. It reads no PlayerPrefs and draws no aim line, so damage,
 * magazine size and animation speed come from the inspector.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class shootscript2 : MonoBehaviour {
	public Animation anim;
	int testnum;
	public GameObject FPCAM;

	public int  damage;
	public AudioClip fireclip;
	public AudioClip reloadclip;
	public Text ammotext;
	public int ammo;
	public int currentammo;
	public int magcapacity;
	public string firetext;
	public string firetext2;
	public string reloadtext;
	public float fireAnimSpeed;
	bool akimbo;
	int x;
	public string reloadlasttext;
	bool reloadonce;
	public GameObject impactblood;
	public GameObject ammunition;




	// Use this for initialization
	void Start () {

		testnum = 0;
		ammotext.text = currentammo + " " + ammo;
		anim[firetext].speed = fireAnimSpeed;
			
		x = 0;
		reloadonce = true;
		OVRTouchpad.Create();

		OVRTouchpad.TouchHandler += HandleTouchHandler;
	}
	// The touchpad event outlives the scene, so the handler leaves it with this object.
	void OnDestroy () {
		OVRTouchpad.TouchHandler -= HandleTouchHandler;
	}
	void HandleTouchHandler(object sender, System.EventArgs e){
		OVRTouchpad.TouchArgs touchArgs = (OVRTouchpad.TouchArgs)e;
		// Only a single tap fires; other touch events are ignored.
		if (touchArgs.TouchType == OVRTouchpad.TouchEvent.SingleTap) {
			fire ();
		} 
	}

	void fireakimbo(){
		if (currentammo > 0){
			if (!anim.isPlaying){
				// The flag alternates the two pistol animations, and the later isPlaying recheck
				// keeps both from firing in one call.
				if (akimbo == true){
					AudioSource.PlayClipAtPoint(fireclip, transform.position);
					anim.Play(firetext);
					currentammo--;
					akimbo = false;
					Vector3 fwd = FPCAM.transform.forward;
					Ray ray = new Ray(FPCAM.transform.position, fwd);
					RaycastHit hit = new RaycastHit();
					if (Physics.Raycast (ray, out hit)) {
						hit.transform.SendMessageUpwards ("Damage", damage, SendMessageOptions.DontRequireReceiver);
					}
					if (hit.collider != null && hit.transform.tag == "zombie2") {
						Instantiate (impactblood, hit.point, new Quaternion (0, 0, 0, 0));
					}

				}
				// Unlike the first pistol, this shot spawns no blood and has no roof or ammo
				// handling.
				if (akimbo == false && !anim.isPlaying){
					AudioSource.PlayClipAtPoint(fireclip, transform.position);
					anim.Play (firetext2);
					currentammo--;
					akimbo = true;
					Vector3 fwd = FPCAM.transform.forward;
					Ray ray = new Ray(FPCAM.transform.position, fwd);
					RaycastHit hit = new RaycastHit();

					if (Physics.Raycast (ray, out hit)) {
						hit.transform.SendMessageUpwards ("Damage", damage, SendMessageOptions.DontRequireReceiver);
					}
				}
				ammotext.text = currentammo + " " + ammo;

			}
		}else
			reloadgun ();

	}
	void fire(){
		if (currentammo > 0){
			// The shot waits until no animation is playing, so the fire animation's length sets
			// the fastest rate of taps that count.
			if (!anim.isPlaying){
				AudioSource.PlayClipAtPoint(fireclip, transform.position);
				anim.Play(firetext);
				currentammo--;

				Vector3 fwd = FPCAM.transform.forward;
				Ray ray = new Ray(FPCAM.transform.position, fwd);
				RaycastHit hit = new RaycastHit();

				if (Physics.Raycast (ray, out hit)) {
					hit.transform.SendMessageUpwards ("Damage", damage, SendMessageOptions.DontRequireReceiver);
				}
				ammotext.text = currentammo + " " + ammo;
				if (hit.collider != null) {
					if (hit.transform.tag == "zombie2") {
						Instantiate (impactblood, hit.point, new Quaternion (0, 0, 0, 0));
						print ("BLOOD!");
					}
					// Shooting an ammo-tagged target buys 200 reserve rounds when the spawn
					// component holds more than 2000 money, and takes 2000 of it; the magazine is
					// untouched.
					if (hit.transform.tag == "ammo" &&GameObject.Find("SpawnObject").GetComponent<spawn>().money > 2000) {

						
						this.ammo = this.ammo + 200;
						GameObject.Find("SpawnObject").GetComponent<spawn>().money -= 2000;

					}
				}
				testnum++;
			}
		}else if (reloadtext == "shotgun2reloadonce") {
			StartCoroutine (shotgunreload()); 
		} else
			reloadgun ();

	}

	void reloadgun(){
		if (!anim.isPlaying){
			AudioSource.PlayClipAtPoint (reloadclip, transform.position);
			anim.Play (reloadtext);
			// Here a reload draws a whole magazine from the reserve, whatever is still loaded:
			// ammo 100 and magazine 12 leave 88 in reserve.
			if (ammo > magcapacity) {
				currentammo = magcapacity;
				ammo = ammo - magcapacity;
			}else
			{
				currentammo = ammo;
				ammo = 1;
				// Emptying the reserve activates the ammunition object.
				ammunition.SetActive (true);
			}
		}
			ammotext.text = currentammo + " " + ammo;
	}


	/// <summary>
	/// Plays single-shell animations until x reaches magcapacity-1, then hands the refill to
	/// fuckreload. Its reloadonce guard and 2.5 second wait work as in shootscript.
	/// </summary>
	IEnumerator shotgunreload(){
		while (x < magcapacity-1) {
			if (!anim.isPlaying){
				AudioSource.PlayClipAtPoint (reloadclip, transform.position);
				anim.Play (reloadtext);
				x++;
			}
			yield return new WaitForSeconds (0.1f);
		}
		anim.Play (reloadlasttext);
		yield return null;
		StartCoroutine (fuckreload ());
	}
	IEnumerator fuckreload(){

		while (reloadonce == true) {
			// Same full-magazine arithmetic as reloadgun here, without showing the ammunition
			// object when the reserve runs out.
			if (ammo > magcapacity) {
				currentammo = magcapacity;
				ammo = ammo - magcapacity;
			} else {
				currentammo = ammo;
				ammo = 1;

			}
			ammotext.text = currentammo + " " + ammo;
			reloadonce = false;
		}
		yield return new WaitForSeconds (2.5f);
		reloadonce = true;
		x = 0;
	}

}
