/*
 * Drives a zombie that chases the player on a NavMeshAgent, punches when within 6 units and reacts
 * to hits. Start caches components and calls followwhat, which targets the player and starts
 * CheckDistance. That coroutine polls once a second, then hands off to hurtplayer or doordown, and
 * both of those lead back to CheckDistance. The static followplayer and plank counters are shared
 * by every zombie of this class, and a kill in Damage stops all coroutines.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;



public class ZombieControlSimple : MonoBehaviour {

	GameObject player;
	public static bool followplayer;
	/// <summary>
	/// Planks left on the group-0 door, shared by all zombies; each doordown step frees one plank
	/// and counts this down.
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
	/// <summary>
	/// A value of 2 selects planks wood1 to wood4 and doorS2; any other value selects wood5 to
	/// wood8 and doorS.
	/// </summary>
	public int zomgroup = 0;

	public void Damage(float damage)
	{
		hitpoints -= damage;
		// The head component's flag is read and cleared on every hit, so only a hit that reached
		// the head counts as a headshot.
		headshot = headzom.GetComponent<head> ().headshot;
		headzom.GetComponent<head> ().headshot = false;
		// Example: a 100-damage headshot removes 100 above plus 200 here, 300 in all.
		if (headshot == true) {
			hitpoints -= damage * 2;
		}
		if (GameObject.Find ("SpawnObject") != null) {
			GameObject.Find ("SpawnObject").GetComponent<spawn> ().money += 10;
		}

		if (hitpoints > 0) 
		{
			// A surviving zombie stops and plays a hit reaction chosen by its current animator
			// state. SetSpeed resumes it 1.5 seconds later at speed 1.6.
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



		// isAlive makes this block run once, so the kill counter rises only once even if the body
		// is hit again during the 5-second delay before removal.
		if (hitpoints <= 0 && isAlive == true)
		{
			player.GetComponent<playercontroller>().zombies++;
			StopAllCoroutines ();
			// A body kill plays the death animation and turns off its collider so later shots pass
			// through. The object is removed after 5 seconds.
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
				// Rigidbodies within 5 units get a force of 250, using the same 5-unit radius and
				// an upward modifier of 3.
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


			// Both kill paths pay this once; isAlive keeps later hits on the body from paying again.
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
		oldhitpoints = hitpoints;
		player = GameObject.FindGameObjectWithTag ("Player");
		nav = GetComponent<NavMeshAgent> ();
		anim = GetComponent<Animator> ();
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
		// followwhat uses nav and player, so it must run after they are cached above.
		followwhat ();
	}

	public void followwhat()
	{

		followplayer = true;
		nav.SetDestination(player.transform.position);
		StartCoroutine(CheckDistance(player.transform.position));
	}
	
	/// <summary>
	/// pos is a copy taken when the coroutine starts. The loop therefore waits until the zombie is
	/// within 6 units of where the target was then, not where it is now.
	/// </summary>
	IEnumerator CheckDistance(Vector3 pos)
	{
		while(Vector3.Distance(pos, transform.position) > 6)
		{
			yield return new WaitForSeconds(1);
		}
		kill (true);



		// This branch restarts the chase but does not return, so the checks below still start
		// hurtplayer or doordown as well.
		if (followplayer == true) {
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
		// Example: with doorS at 4, wood5 to wood8 are freed one by one two seconds apart, so the
		// door is down about eight seconds later. A counter already at 0 skips straight to the
		// chase. Because the counter is static, zombies running this at the same time share the
		// steps.
		if (zomgroup == 2) {
			while (ZombieControlSimple.doorS2 > 0) {
				if (ZombieControlSimple.doorS2 == 4) {
					GameObject.Find ("wood1").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood1").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None; 
				}
				if (ZombieControlSimple.doorS2 == 3) {
					GameObject.Find ("wood2").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood2").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None; 
				}
				if (ZombieControlSimple.doorS2 == 2) {
					GameObject.Find ("wood3").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood3").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None; 
				}
				if (ZombieControlSimple.doorS2 == 1) {
					GameObject.Find ("wood4").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood4").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None; 
				}
				ZombieControlSimple.doorS2--;
				yield return new WaitForSeconds (2);
			}
		}
		else {
			while (ZombieControlSimple.doorS > 0) {
				if (ZombieControlSimple.doorS == 4) {
					GameObject.Find ("wood5").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood5").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None; 
				}
				if (ZombieControlSimple.doorS == 3) {
					GameObject.Find ("wood6").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood6").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None; 
				}
				if (ZombieControlSimple.doorS == 2) {
					GameObject.Find ("wood7").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood7").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None; 
				}
				if (ZombieControlSimple.doorS == 1) {
					GameObject.Find ("wood8").GetComponent<Rigidbody> ().useGravity = true;
					GameObject.Find ("wood8").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None; 
				}
				ZombieControlSimple.doorS--;
				yield return new WaitForSeconds (2);
			}
		}
		yield return null;
		// StartCoroutine runs CheckDistance up to its first yield straight away. A zombie already
		// within 6 units therefore reads followplayer before the line below sets it.
		kill (false);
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
			// SendMessageUpwards calls Damage on the player and its parents; DontRequireReceiver
			// avoids an error when none of them has that method.
			player.transform.SendMessageUpwards ("Damage", 200f, SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds (2.9f);
		}
		StartCoroutine("doordown");
		yield return null;
	}

}
