/*
 * This zombie works like ZombieControlSimple but first chooses between the door and the player.
 * Start assigns a group from the spawn x, sets that group's door point and the resting spot of its
 * last plank, and may reset the plank counter. followwhat then either chases the player or walks
 * to the door with followplayer false, so CheckDistance runs doordown on arrival. followplayer is
 * kept per zombie here, while the plank counters are static and separate from
 * ZombieControlSimple's.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;



public class ZombieControlTutorial : MonoBehaviour {

	GameObject player;
	/// <summary>
	/// Instance field here, so each zombie tracks on its own whether it is chasing the player.
	/// </summary>
	public bool followplayer;
	/// <summary>
	/// Shared plank counter for the group-0 door; Start sets it to 4 and doordown counts it down.
	/// </summary>
	public static int doorS;
	static int doorS2;
	NavMeshAgent nav;
	Animator anim;
	public GameObject waypoint1;
	public GameObject spawnobject1;
	public bool headshot = false;
	public GameObject headzom;
	public Collider box;
	public float hitpoints;
	float oldhitpoints;
	Vector3 woodvector;
	public Vector3 wood8b;
	public Vector3 DoorPos;
	public bool isAlive = true;
	public float speed = 1f;
	Transform target;
	public int zomgroup = 0;

	public void Damage(float damage)
	{
		hitpoints -= damage;
		// Example: with hitpoints 250, a 100-damage headshot gives 250 - 100 - 200 = -50, so the
		// head kill path runs.
		headshot = headzom.GetComponent<head> ().headshot;
		headzom.GetComponent<head> ().headshot = false;
		if (headshot == true) {
			hitpoints -= damage * 2;
		}
		if (GameObject.Find ("SpawnObject") != null) {
			GameObject.Find ("SpawnObject").GetComponent<spawn> ().money += 10;
		}

		if (hitpoints > 0) 
		{
			nav.speed = 0;
			if (anim.GetCurrentAnimatorStateInfo (0).IsName ("hit")) 
			{
				anim.Play ("shot1");
			}
			if (anim.GetCurrentAnimatorStateInfo (0).IsName ("zombie_attack")) {
				anim.Play ("shot1");
			}
			if (anim.GetCurrentAnimatorStateInfo (0).IsName ("zombie_walk")) {
				anim.Play ("hit");
			}
			StartCoroutine(SetSpeed(1.5f));
		}



		// Payout example: a headshot kill earns 10 + 150 + 200 = 360, and a body kill earns 10 +
		// 200 = 210.
		if (hitpoints <= 0 && isAlive == true)
		{
			player.GetComponent<playercontroller>().zombies++;
			StopAllCoroutines ();
			if (headshot == false) {
				anim.SetBool ("dead", true);

				box.enabled = false;
				nav.speed = -0.1f;
				nav.acceleration = 100;
				Destroy (gameObject, 5);
			} else {
				if (GameObject.Find ("SpawnObject") != null) {
					GameObject.Find ("SpawnObject").GetComponent<spawn> ().money += 150;
				}

				Instantiate (spawnobject1, transform.position, transform.rotation);
				Vector3 explosionPos = transform.position;
				Collider[] colliders = Physics.OverlapSphere(explosionPos, 5.0f);
				foreach (Collider hit in colliders)
				{
					if (hit.GetComponent<Rigidbody>() != null){
						Rigidbody rb = hit.GetComponent<Rigidbody>();

						// Apply explosion force
						rb.AddExplosionForce(250, explosionPos, 5.0f, 3.0f);
					}
				}

				gameObject.SetActive (false);
				Destroy (gameObject,5);
			}


			if (GameObject.Find ("SpawnObject") != null) {
				GameObject.Find ("SpawnObject").GetComponent<spawn> ().money += 200;
			}
			isAlive = false;
		}
	}
	private IEnumerator SetSpeed(float f1)
	{
		yield return new WaitForSeconds (f1);
		nav.acceleration = 100;
		nav.speed = 1.6f;

	}
	void Start () 
	{
		// Example: x = 20 gives group 2, while x = -10 or x = 33 stays in group 0 because both
		// bounds are strict.
		if (transform.position.x > -10) {
			if (transform.position.x < 33) {
				print("THIS IS GROUP 2"+gameObject);
				zomgroup = 2;
			}
		}
		if (zomgroup == 2) {
			DoorPos = new Vector3(12.6f, 3f, -11f);
			// Vector3 == compares approximately, so the counter resets to 4 only while wood1 still
			// sits at its start spot. Each zombie that starts at that time resets it again.
			if (GameObject.Find ("wood1").transform.position == new Vector3 (12.6f, 9.1f, -11)) {
				ZombieControlTutorial.doorS2 = 4;
			}
			// followwhat compares wood4's current position with this one.
			wood8b = new Vector3 (12.8f, 3f, -10.4f);
		} else {
			DoorPos = new Vector3(36.2f, 3f, 12.6f);
			if (GameObject.Find ("wood5").transform.position == new Vector3 (34.9f, 7.5f, 13f)) {
				ZombieControlTutorial.doorS = 4;
			}
			wood8b = new Vector3 (34.9f, 2.4f, 12.82f);
		}
		oldhitpoints = hitpoints;
		player = GameObject.FindGameObjectWithTag ("Player");
		nav = GetComponent<NavMeshAgent> ();
		anim = GetComponent<Animator> ();
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
		followwhat ();
	}

	public void followwhat()
	{
		if(zomgroup == 2)
		{
			woodvector = GameObject.Find ("wood4").transform.position;
		}
		else
		{
			woodvector = GameObject.Find ("wood8").transform.position;
			print ("follow player grp 0 wood 8 is at " + woodvector);
			print (GameObject.Find("wood8").transform.position);
		}
		print (gameObject+"FOLLOW WHAT????woodvector: "+woodvector+"wood8b: "+wood8b+"  "+zomgroup);

		// Example: if wood8 sits exactly at wood8b, the zombie goes for the door; once wood8 has
		// moved anywhere else, it chases the player directly.
		if(woodvector != wood8b)
		{
			print (gameObject+"NOW FOLLOWING PLAYER PLAYER!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
			followplayer = true;
			nav.SetDestination(player.transform.position);
			StartCoroutine(CheckDistance(player.transform.position));
		}
		else
		{
			print (gameObject+"follow door code");

			// Because followplayer is false, CheckDistance starts doordown, not hurtplayer, when
			// the zombie reaches the door.
			followplayer = false;
			nav.SetDestination(DoorPos);
			StartCoroutine(CheckDistance(DoorPos));
			print ("kill door "+gameObject);
		}
		
	}
	
	IEnumerator CheckDistance(Vector3 pos)
	{
		// Polls once a second against a position fixed at start: either DoorPos or the player's
		// position when the chase began.
		while(Vector3.Distance(pos, transform.position) > 6)
		{
			yield return new WaitForSeconds(1);
		}
		kill (true);



		if (followplayer == true) {
			// 36.2 is the x of the group-0 DoorPos, so a zombie told to chase while still aimed at
			// that door is retargeted at the player. Control still falls through to the checks
			// below.
			if (nav.destination.x == 36.2f) {
				kill(false);
				nav.SetDestination (player.transform.position);
				StartCoroutine (CheckDistance (player.transform.position));
			}
		}
		if (followplayer == true) {
			if (Vector3.Distance (player.transform.position, transform.position) < 6) {
				print (DoorPos + "HURT PLAYER" + nav.destination + " " + Vector3.Distance (transform.position, nav.destination));
				StartCoroutine (hurtplayer ());
			} else {
				StartCoroutine("doordown");
			}
		} else {
			StartCoroutine("doordown");
		}
		yield return null;
	}
	IEnumerator doordown()
	{
		if (zomgroup == 2) {
			// Each pass frees the plank matching the counter, from wood1 at 4 down to wood4 at 1,
			// then waits 2 seconds. Other zombies of the group decrement the same counter.
			while (ZombieControlTutorial.doorS2 > 0) {
				if (ZombieControlTutorial.doorS2 == 4) {
					GameObject.Find ("wood1").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood1").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None; 
				}
				if (ZombieControlTutorial.doorS2 == 3) {
					GameObject.Find ("wood2").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood2").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None; 
				}
				if (ZombieControlTutorial.doorS2 == 2) {
					GameObject.Find ("wood3").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood3").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None; 
				}
				if (ZombieControlTutorial.doorS2 == 1) {
					GameObject.Find ("wood4").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood4").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None; 
				}
				ZombieControlTutorial.doorS2--;
				yield return new WaitForSeconds (2);
			}
		}
		else {
			// Group 0 works the same way with wood5 to wood8; four passes take about eight
			// seconds.
			while (ZombieControlTutorial.doorS > 0) {
				if (ZombieControlTutorial.doorS == 4) {
					GameObject.Find ("wood5").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood5").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None; 
				}
				if (ZombieControlTutorial.doorS == 3) {
					GameObject.Find ("wood6").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood6").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None; 
				}
				if (ZombieControlTutorial.doorS == 2) {
					GameObject.Find ("wood7").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood7").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None; 
				}
				if (ZombieControlTutorial.doorS == 1) {
					GameObject.Find ("wood8").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood8").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None; 
				}
				ZombieControlTutorial.doorS--;
				yield return new WaitForSeconds (2);
			}
		}
		yield return null;
		// After the door is down, the zombie chases the player.
		kill (false);
		// CheckDistance runs to its first yield at once. If the player is already within 6 units,
		// it reads followplayer before the line below sets it true, and so starts doordown again.
		nav.SetDestination(player.transform.position);
		StartCoroutine(CheckDistance(player.transform.position));
		followplayer = true;
		print ("doordown is finished"+gameObject+followplayer+nav.destination);
	}
	void kill(bool kil)
	{
		if (kil == true) 
		{
			anim.SetBool ("punch", true);
			nav.speed = 0;
		} 
		else 
		{
			anim.SetBool ("punch", false);
			nav.speed = 1.5f;
		}
	}
	
	
	/// <summary>
	/// This repeats 200 damage every 2.9 seconds while the player stays within 6 units; then
	/// doordown sends the zombie after the player again.
	/// </summary>
	IEnumerator hurtplayer()
	{
		while (followplayer == true && Vector3.Distance (player.transform.position, transform.position) < 6) {
			player.transform.SendMessageUpwards ("Damage", 200f, SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds (2.9f);
		}
		// Leaving range ends the loop; with the counter already at 0, doordown goes straight back
		// to the chase.
		StartCoroutine("doordown");
		yield return null;
	}

}
