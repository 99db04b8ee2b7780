/*
 * Drives a player weapon. Each frame Update reads the trigger and calls fire or fireakimbo, then
 * stretches one or two line renderers along the camera's aim. It reads the legacy Input axes until
 * the fivesec coroutine finds a Touch controller, and OVRInput after that. A shot needs an idle
 * animation, spends one round, raycasts from the aim camera and sends Damage up the hit object's
 * hierarchy. Reloads move rounds from ammo into currentammo and refresh the ammotext label as
 * "magazine reserve". setguns, called from Start, loads damage, fire speed and magazine size from
 * PlayerPrefs, chosen by the fire animation's name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class shootscript : MonoBehaviour {
	public GameObject muzzleflash;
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
	AudioSource AD;
	bool backup;
	LineRenderer lineRenderer;
	LineRenderer lineRenderer2;
    bool controller;
	public GameObject FPCAM2;
    



	// Use this for initialization
	void Start () {
		// The ammunition object is found by name and shrunk to nothing; reloads that empty the
		// reserve scale it back up.
		ammunition = GameObject.Find ("ammunition");
		ammunition.transform.localScale = new Vector3 (0, 0, 0);
		 
        // Controller detection waits five seconds; until then controller stays false and Update
        // reads the legacy Input axes.
        StartCoroutine("fivesec");
		ammotext = GameObject.Find("ammotex").GetComponent<Text>();

		lineRenderer = FPCAM.GetComponent<LineRenderer>();
		if (FPCAM2 != null) {
			lineRenderer2 = FPCAM2.GetComponent<LineRenderer>();
		}
		backup = true;

		AD = GetComponent<AudioSource>();
		testnum = 0;
		ammotext.text = currentammo + " " + ammo;
		// This uses the inspector's fireAnimSpeed; setguns below overwrites the field, and fire
		// applies the new value on the next shot.
		anim[firetext].speed = fireAnimSpeed;
       
		x = 0;
		reloadonce = true;
		setguns(firetext); //sets the damage, fire rate and mag capacity from playerprefs
        OVRTouchpad.Create();

        OVRTouchpad.TouchHandler += HandleTouchHandler;
        controller = false;
       
		
		
	}
    IEnumerator fivesec()
    {
        yield return new WaitForSeconds(5f);

        if(checkcontroller.Lcontroller || checkcontroller.Rcontroller)
        {
            controller = true;
           
        }
        else
        {
            controller = false;
        }

    }
	
	
	public void setguns(string gun){
		print (gun);
		// The reload animation speed is the saved reload value over ten, so 15 gives 1.5.
		anim [reloadtext].speed = PlayerPrefs.GetInt ("reload")/10f;
		print ("reload speed: " + PlayerPrefs.GetInt ("reload") + "actual:: " + anim [reloadtext].speed);

		if (gun == "pistol2fire") {
			damage = PlayerPrefs.GetInt ("PIDA");
			// A saved rate of 30 gives 1.5; anything unset gives 0, which stops the fire animation.
			fireAnimSpeed = PlayerPrefs.GetInt ("PIRF") / 20f;
			// Integer division halves the saved capacity, so 25 gives 12.
			magcapacity = PlayerPrefs.GetInt ("PIMC")/2;
		}
		if (gun == "smgfire") {
			damage = PlayerPrefs.GetInt("SMDA");
			fireAnimSpeed = PlayerPrefs.GetInt("SMRF")/20f;
			magcapacity = PlayerPrefs.GetInt("SMMC")/2;
		}
		if (gun == "shotgun2fire") {
			print (fireAnimSpeed);
			// Shotgun damage is seven times the saved value and its magazine a fifth of it, so a
			// saved 10 gives 70 damage and 2 rounds.
			damage = PlayerPrefs.GetInt ("SHDA")*7;
			fireAnimSpeed = PlayerPrefs.GetInt ("SHRF")/20f;
			magcapacity = PlayerPrefs.GetInt ("SHMC")/5;
			print(PlayerPrefs.GetInt("SHRF"));
			print(fireAnimSpeed);
		}
		if(gun == "HMGfire"){
			damage = PlayerPrefs.GetInt ("HMDA");
			fireAnimSpeed = PlayerPrefs.GetInt ("HMRF")/20f;
			magcapacity = PlayerPrefs.GetInt ("HMMC");
		}
		 
		// The akimbo pistol halves the pistol damage but keeps the full saved magazine.
		if (gun == "pistol3fire1") {
			 
			damage = PlayerPrefs.GetInt ("PIDA")/2;
			fireAnimSpeed = PlayerPrefs.GetInt ("PIRF")/20f;
			magcapacity = PlayerPrefs.GetInt ("PIMC");
		}


	}	
	 

    
	// Update is called once per frame
	void Update () {
        if (!controller)
        {
            // Any of these inputs past 0.1 fires, and holding it retries every frame; the
            // animation check inside fire sets the actual rate.
            if (Input.GetButton("Fire1") || Input.GetAxis("Fire1") > 0.1 || Input.GetAxis("Oculus_GearVR_RIndexTrigger") > 0.1 || Input.GetAxis("Fire10") > 0.1)
            {
                // A second fire animation named pistol3fire2 selects the two-pistol path.
                if (firetext2 == "pistol3fire2")
                {
                    fireakimbo();
                }
                else
                {
                    fire();
                }
            }
        }
        else 
        {
            if(OVRInput.Get(OVRInput.Button.PrimaryIndexTrigger))
            {
                if (firetext2 == "pistol3fire2")
                {
                    fireakimbo();
                }
                else
                {
                    fire();
                }
            }
        }

		// The aim lines end at whatever the camera ray hits, or 30 units along the ray when
		// nothing is hit.
		Vector3 fwd = FPCAM.transform.forward;
		Ray ray = new Ray(FPCAM.transform.position, fwd);
		RaycastHit hit = new RaycastHit();

		if (Physics.Raycast(ray, out hit)) // Raycast function returns true or false
		{

			if (lineRenderer != null) //lline renderer null check
			{
				lineRenderer.SetPosition(0, FPCAM.transform.position);
				lineRenderer.SetPosition(1, hit.point);

			}
			if (lineRenderer2 != null)
			{
				lineRenderer2.SetPosition(0, FPCAM2.transform.position);
				lineRenderer2.SetPosition(1, hit.point);

			}
		}
		else
		{

			if (lineRenderer != null)
			{
				lineRenderer.SetPosition(0, FPCAM.transform.position);
				lineRenderer.SetPosition(1, ray.GetPoint(30));

			}
			if (lineRenderer2 != null)
			{
				lineRenderer2.SetPosition(0, FPCAM2.transform.position);
				lineRenderer2.SetPosition(1, ray.GetPoint(30));

			}
		}
	}
	void fireakimbo(){
		anim [firetext].speed = fireAnimSpeed;
		anim [firetext2].speed = fireAnimSpeed;
		if (currentammo > 0){

			// Shots alternate between the two fire animations through the akimbo flag, and each
			// waits until no animation is playing.
			if (!anim.isPlaying == true){
				if (akimbo == true){
					AudioSource.PlayClipAtPoint(fireclip, transform.position);
					anim.Play(firetext);

					currentammo--;
					akimbo = false;

					Vector3 fwd = FPCAM.transform.forward;
					Ray ray = new Ray(FPCAM.transform.position, fwd);
					RaycastHit hit = new RaycastHit();

					if (Physics.Raycast (ray, out hit))//rayscast shooting hotfix to a lot of bugs
					{

						hit.transform.SendMessageUpwards ("Damage", damage, SendMessageOptions.DontRequireReceiver);

					}
					// On a miss hit keeps its default value with a null collider, so the tag
					// checks are skipped.
					if (hit.collider != null) {
						if (hit.transform.tag == "zombie2") {//blood
							Instantiate (impactblood, hit.point, new Quaternion (0, 0, 0, 0));
						}

						// Hitting a roof-tagged object, or holding Reload while hitting anything,
						// refills at once through reloadgun2.
						if ((hit.transform.tag == "roof") || Input.GetButton("Reload")) {//instant reload hit the sky
							reloadgun2();
           
						}

					}
				}
				// Rechecking isPlaying stops the second pistol from firing in the same call, just
				// after the first one started its animation.
				if (akimbo == false && !anim.isPlaying){
					AudioSource.PlayClipAtPoint(fireclip, transform.position);

					anim.Play (firetext2);

					currentammo--;
					akimbo = true;

					Vector3 fwd = FPCAM.transform.forward;
					Ray ray = new Ray(FPCAM.transform.position, fwd);
					// The second pistol aims from FPCAM2 when one is assigned.
					if (FPCAM2 != null){
						fwd = FPCAM2.transform.forward;
						ray = new Ray(FPCAM2.transform.position, fwd);
					}

					RaycastHit hit = new RaycastHit();

					if (Physics.Raycast (ray, out hit)) {
						hit.transform.SendMessageUpwards ("Damage", damage, SendMessageOptions.DontRequireReceiver);
					}

					if (hit.collider != null) {
						if (hit.transform.tag == "zombie2") {
							Instantiate (impactblood, hit.point, new Quaternion (0, 0, 0, 0));//blood fire double 
						}

						if ((hit.transform.tag == "roof") || Input.GetButton("Reload")) {//reload if you hit the sky
							reloadgun2();

						}
					}
				}
				ammotext.text = currentammo + " " + ammo;

			}


		}else
			reloadgun ();
	}

	/// <summary>
	/// Shows the muzzle flash for 0.2 seconds; with no flash assigned the coroutine ends at once.
	/// </summary>
	IEnumerator muzz(){
		if (muzzleflash != null) {
			muzzleflash.SetActive (true);
			yield return new WaitForSeconds (0.2f);
			muzzleflash.SetActive (false);
		}
	}
	public void fire(){//fires shot
		anim [firetext].speed = fireAnimSpeed;

		if (currentammo > 0){
			print ("FIRE()"+ anim.isPlaying);
			// This check sets the fire rate: a new shot waits until the fire animation, played at
			// fireAnimSpeed, has finished.
			if (!anim.isPlaying){
				print ("FIRE(2)");
				StartCoroutine (muzz ());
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
					// An ammo-tagged target adds 50 rounds to the magazine and 200 to the reserve,
					// with no cap at magcapacity.
					if (hit.transform.tag == "ammo") {
						currentammo = currentammo + 50;
						this.ammo = this.ammo + 200;

						
					}
					print ("HIT TAG " + hit.transform.tag);
					if ((hit.transform.tag == "roof")) {//reload when hit sky
						reloadgun2();
						print ("REALOAD");
					}

				}

				testnum++;
			}


		}else if (reloadtext == "shotgun2reloadonce") {
			// With an empty magazine, the gun whose reload is shotgun2reloadonce loads shell by
			// shell; every other gun goes to reloadgun.
			StartCoroutine (shotgunreload()); 
		} else
			reloadgun ();

	}

	void reloadgun(){//reloads the gun, plays the reload anim and sound
		print ("reaload 1");
		// The reload waits for any playing animation to end, but the label below is refreshed
		// either way.
		if (!anim.isPlaying == true) {
			print ("reaload 2");
			AudioSource.PlayClipAtPoint (reloadclip, transform.position);
			anim.Play (reloadtext);
			// A large reserve tops the magazine up: ammo 100, magazine 12 and 3 left gives ammo 91
			// and 12 loaded.
			if (ammo > magcapacity) {
				ammo -= (magcapacity - currentammo);
				currentammo = magcapacity;
			}else{
				print ("reaload 3");
				// Otherwise the whole reserve goes in, the reserve is set to 1 and the ammunition
				// object is scaled back into view.
				currentammo = ammo;
				ammo = 1;
                ammunition.transform.localScale = new Vector3(0.78f, 0.78f, 0.36f);

			}

		}
		ammotext.text = currentammo + " " + ammo;
	}

	/// <summary>
	/// Same refill as reloadgun, but it plays the animation at once without waiting for the current
	/// one to end.
	/// </summary>
	void reloadgun2(){//for the fire with instant reload called when hit on sky
		AudioSource.PlayClipAtPoint (reloadclip, transform.position);
		anim.Play (reloadtext);
		if (ammo > magcapacity) {
			ammo -= (magcapacity - currentammo);
			currentammo = magcapacity;
		}else{
			print ("reaload 3");
			currentammo = ammo;
			ammo = 1;

            ammunition.transform.localScale = new Vector3(0.78f, 0.78f, 0.36f);
		}
		ammotext.text = currentammo + " " + ammo;
	}

	/// <summary>
	/// Polls every 0.1 seconds and plays one single-shell reload each time the animation is idle,
	/// until x reaches magcapacity-1; then it plays the last-shell animation. With magcapacity 2
	/// that is one single shell and then the last. The rounds themselves are added by fuckreload.
	/// </summary>
	IEnumerator shotgunreload(){//for the shotgun reload each single bullet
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
	/// <summary>
	/// Refills once with the same arithmetic as reloadgun, then keeps reloadonce false for 2.5
	/// seconds, so a second run started in that window skips the refill. Finally it resets x for
	/// the next shell cycle.
	/// </summary>
	IEnumerator fuckreload(){

		while (reloadonce == true) {
			if (ammo > magcapacity) {
				ammo -= (magcapacity - currentammo);
				currentammo = magcapacity;
			}else{
				currentammo = ammo;
				ammo = 1;

                ammunition.transform.localScale = new Vector3(0.78f, 0.78f, 0.36f);
            }
            ammotext.text = currentammo + " " + ammo;
			reloadonce = false;
		}
		yield return new WaitForSeconds (2.5f);
		reloadonce = true;
		x = 0;


	}

    // The touchpad event outlives the scene, so the handler leaves it with this object.
    void OnDestroy()
    {
        OVRTouchpad.TouchHandler -= HandleTouchHandler;
    }

    void HandleTouchHandler(object sender, System.EventArgs e)
    {
        // A touchpad press reloads, subject to the same idle-animation check as reloadgun.
        OVRTouchpad.TouchArgs touchArgs = (OVRTouchpad.TouchArgs)e;
        if (touchArgs.TouchType == OVRTouchpad.TouchEvent.Down)
        {
            reloadgun();
        }
    }


}
