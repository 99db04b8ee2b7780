/*
 * Drives one zombie through its life. Damage lowers hitpoints and pays the spawn object. Each
 * frame, Update compares hitpoints with last frame's value to play hit animations. It then either
 * punches at the boarded door or, once the wood4 plank has left its stored spot, walks to the
 * weaponroot and damages the player. Hitpoints come from the spawn object at Start, and the head
 * component's headshot flag decides how the death plays out.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class menu1 : MonoBehaviour {
	GameObject player;
	GameObject playerC;
	public playercontroller pc;

	NavMeshAgent agent;

	public bool chase = true;

	/// <summary>
	/// A hit that the head component has flagged costs twice the damage again, so 10 damage on a
	/// headshot removes 30 hitpoints; every hit also adds 10 to the money on the object named
	/// SpawnObject.
	/// </summary>
	void Damage(float damage)
	{
		hitpoints = hitpoints - damage;
		headshot = headzom.GetComponent<head> ().headshot;
		if (headshot) {
			hitpoints = hitpoints - damage * 2;
		}
		GameObject.Find ("SpawnObject").GetComponent<spawn>().money = GameObject.Find ("SpawnObject").GetComponent<spawn>().money + 10;

	}

	float shots;
	float time;
	NavMeshAgent nav;
	Animator anim;
	public GameObject waypoint1;

	public GameObject spawnobject1;
	GameObject zomb;
	public bool attack;
	public bool follow;
	public bool headshot;
	public GameObject headzom;

	public float timer ;
	float time2;
	Animation anim1;
	Collider box;
	private Rigidbody RBZ;
	public float hitpoints;
	/// <summary>
	/// Last seen hitpoints; Update treats any difference as a new hit and then catches this value
	/// up.
	/// </summary>
	float oldhitpoints;

	/// <summary>
	/// Counts down one per frame while the zombie punches the door; planks are released at 900,
	/// 800, 700 and 600.
	/// </summary>
	int doorStrengh = 1000;

	bool isAlive = true;
	/// <summary>
	/// Starts at 1 and grows by real seconds; it is compared with deathTime to end the zombie.
	/// </summary>
	float gameTime = 1f;

	float deathTime = 100f;

	/// <summary>
	/// Where the wood4 plank sits while the barrier stands; any other position counts as a broken
	/// barrier.
	/// </summary>
	Vector3 wood4b;

	/// <summary>
	/// Together with isAlive, lets the death block below run in one frame only.
	/// </summary>
	int t = 1;

	public int zombgroup;

	public float speed = 1;

	void Start () {
		wood4b = new Vector3 (12.8f, 3, -10.4f);
		hitpoints = GameObject.Find ("SpawnObject").GetComponent<spawn> ().hitpoints;
		oldhitpoints = hitpoints;
		player = GameObject.FindGameObjectWithTag ("Player");
		playerC = GameObject.FindGameObjectWithTag ("MainCamera");
		if (GameObject.Find ("wood4") == null) {
		} else {
			waypoint1.transform.position = GameObject.Find ("wood4").transform.position;
		}

		print (GameObject.Find ("door"));
		print ("waypoint set to " + waypoint1.transform.position);

		nav = GetComponent<NavMeshAgent> ();
		anim = GetComponent<Animator> ();
		box = GetComponent<Collider> ();
		RBZ = GetComponent<Rigidbody> ();
		transform.Translate (Vector3.forward * speed * Time.deltaTime);
	}

	void Update () {
		if (GameObject.Find ("nuk") != null) {
			if (GameObject.Find ("nuk").GetComponent<nuke> ().nuke1) {
				hitpoints = -1;
			}
		}
		// Any change since last frame, from Damage or from the nuke check, stops the agent and
		// starts the attack animation; shot is set only if the hit or zombie_attack state is
		// current.
		if (oldhitpoints != hitpoints) {
			anim.SetBool ("attack", true);
			nav.speed = 0;
			nav.acceleration = 100;
			print("hit696");
			if (anim.GetCurrentAnimatorStateInfo (0).IsName ("hit")) {
				anim.SetBool ("shot", true);
			}

			if (anim.GetCurrentAnimatorStateInfo (0).IsName ("zombie_attack")) {
				anim.SetBool ("shot", true);
			}
			oldhitpoints = hitpoints;
		}
		float distance = Vector3.Distance (waypoint1.transform.position, this.transform.position);
		distance = Mathf.Abs (distance);
		// The comparison is exact, so the barrier counts as broken as soon as wood4 moves at all,
		// for example after its physics is released at door strength 600.
		if (GameObject.Find ("wood4").transform.position != wood4b) {
			nav.speed = 1.5f;
			// A rebuilt door is broken again from the start.
			doorStrengh = 1000;
			print ("wood4 gone");
			waypoint1.transform.position = GameObject.Find ("weaponroot").transform.position;
			if (distance < 6) {
				if (isAlive == true) {
					// The timer resets to -1.9, so after the first strike at one second the player
					// takes 200 damage about every 2.9 seconds while within 6 units.
					timer = timer + 1 * Time.deltaTime;
					if (timer > 1) {
						player.transform.SendMessageUpwards ("Damage", 200.0f, SendMessageOptions.DontRequireReceiver);
						timer = -1.9f;
					}
					anim.SetBool ("punch", true);
					nav.speed = 0;
					nav.acceleration = 30;
				}
			}
		} else {
			if (distance < 6 && isAlive == true) {
				// One point per frame, so how soon the planks fall depends on the frame rate.
				doorStrengh = doorStrengh - 1;
				anim.SetBool ("punch", true);
				nav.speed = 0;
				nav.acceleration = 100;
				switch (doorStrengh) {
				case 900:
					GameObject.Find ("wood1").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood1").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
					break;
				case 800:
					GameObject.Find ("wood2").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood2").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;

					break;
				case 700:
					doorStrengh = doorStrengh - 1;
					GameObject.Find ("wood3").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood3").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
					break;
				case 600:
					doorStrengh = doorStrengh - 1;
					GameObject.Find ("wood4").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood4").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
					// Once wood4 is loose and moves, the next frames take the player branch above.
					anim.SetBool ("punch", false);
					chase = false;
					break;
				
				}
			}
		}

		if (distance > 6) {
			anim.SetBool ("punch", false);
		}

		gameTime = gameTime + 1 * Time.deltaTime;

		// With deathTime 100 and gameTime starting at 1, a zombie that is never killed is removed
		// after about 99 seconds.
		if (gameTime >= deathTime) {
			Destroy (this.gameObject);
		}

		// While alive, the head flag is cleared each frame, so a headshot only lasts until this
		// zombie's next Update with positive hitpoints.
		if (hitpoints > 0) {
			headshot = false;
			headzom.GetComponent<head> ().headshot = false;
		}

		if (hitpoints < 0) {
			nav.speed = 0;
			nav.acceleration = 30;
		}

		if (hitpoints < 0) {
			// Clearing isAlive and setting t to 2 at the end keeps the payouts below to a single
			// frame.
			if(isAlive && t == 1){
			// Headshot kill: 100 money here plus the 100 below, spawnobject1 at the body, a push
			// of force 250 on rigidbodies within 5 units, and immediate removal.
			if (headzom.GetComponent<head>().headshot) {
				print("headshot is true");
				GameObject.Find ("SpawnObject").GetComponent<spawn>().money = GameObject.Find ("SpawnObject").GetComponent<spawn>().money + 100;

				Instantiate (spawnobject1, this.transform.position, this.transform.rotation);
					Vector3 explosionPos = transform.position;
					Collider[] colliders = Physics.OverlapSphere(explosionPos, 5);
					foreach (Collider hit in colliders) {
						if (hit.GetComponent<Rigidbody>() != null){
							Rigidbody rb = hit.GetComponent<Rigidbody>();
							rb.AddExplosionForce(250, explosionPos, 5, 3);
						}
					}
				Destroy (this.gameObject);
			} else {
				// Normal kill: the death animation plays, the collider is turned off, and
				// deathTime moves to five seconds after now, so the body is removed then.
				anim.SetBool ("dead", true);
				box.enabled = false;
				deathTime = gameTime + 5;

				nav.speed = 0;
				nav.acceleration = 20;
			}
                GameObject.Find ("SpawnObject").GetComponent<spawn>().money = GameObject.Find ("SpawnObject").GetComponent<spawn>().money + 100;

                isAlive = false;
				t = 2;
			}

		}

		// shot stays set for just over 0.3 seconds and is then cleared.
		if (anim.GetBool ("shot")) {
			time2 = time2 + Time.deltaTime;
			if (time2 > .3f) {
				anim.SetBool ("shot", false);
				time2 = 0;
			}
		}

		// While attack is set, the agent is held still; after 1.25 seconds a living zombie clears
		// attack and gets speed 1.5 back.
		if (anim.GetBool ("attack")) {
			nav.speed = 0;
			nav.acceleration = 20;
			time = time + Time.deltaTime;
			if (time > 1.25f) {
				if (isAlive == true) {
					anim.SetBool ("attack", false);
					nav.speed = 1.5f;
					nav.acceleration = 2;
					time = 0;
				}
			}
		}
	}
}
