/*
 * Drives a boss enemy that walks toward the weaponroot object, stops to attack the player when in
 * range, and pays a reward when it dies. Three coroutines pass control between them: CheckDistance
 * chases until the boss is within 10 units and then starts hurtplayer, which starts follow. follow
 * waits until the distance exceeds 11 units, clears hurt and restarts CheckDistance. The one-unit
 * gap stops the boss from flipping between chasing and attacking at the boundary.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class bosscript : MonoBehaviour {
	NavMeshAgent nav;
	Animator anim;
	public Collider box;
	public float hitpoints;
	float oldhitpoints;
	bool isAlive = true;
	float timer;
	float timer2;
	GameObject player;
	int t;
	bool hurt;
	public void Damage(float damage){
		hitpoints = hitpoints - damage;
		// Death needs hitpoints strictly below zero, so 300 hitpoints taking 300 damage leaves 0
		// and the boss stays alive.
		if (hitpoints < 0) {
			if (isAlive == true && t == 1) {
				player.GetComponent<playercontroller> ().zombies++;

				anim.SetBool ("dead", true);
				box.enabled = false;
				nav.speed = 0;
				nav.acceleration = 20f;
				GameObject.Find ("SpawnObject").GetComponent<spawn> ().money += 2500;
				int b = PlayerPrefs.GetInt ("bank");
				b += 2500;
				PlayerPrefs.SetInt("bank", b);
				PlayerPrefs.Save();
				// Setting t to 2 and isAlive to false keeps later hits from paying the reward
				// again.
				t = 2;
				isAlive = false;
				Destroy (gameObject, 3f);
				print ("DEAD" + isAlive);
			}
		}

	}
	// Use this for initialization
	void Start () {
		hurt = true;
		t = 1;
		timer = 0;
		nav = GetComponent<NavMeshAgent> ();
		anim = GetComponent<Animator> ();
		hitpoints = GameObject.Find ("SpawnObject").GetComponent<spawn> ().bosshitpoints;
		oldhitpoints = hitpoints;
		nav.SetDestination(GameObject.Find ("weaponroot").transform.position);
		player = GameObject.FindGameObjectWithTag("Player");
		StartCoroutine(CheckDistance());
		// A boss spawned with exactly 300 hitpoints is drawn at four times scale.
		if (hitpoints == 300) {
			transform.localScale = new Vector3 (4, 4f, 4f);
		}

	}


	IEnumerator hurtplayer(){
		print ("START HURT");
		StartCoroutine (follow ());
		while (isAlive && hurt == true) {

			player.transform.SendMessageUpwards ("Damage", 700f, SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds (2.9f);
			print ("HURT PLAYER");

		}
		print ("exit hurtplayer coroutine");
	}
	IEnumerator follow(){
		while (Vector3.Distance(GameObject.Find("weaponroot").transform.position, transform.position)  <11) {
			yield return new WaitForSeconds (.5f);
		}
		print ("Stop coroutine hurt player");
		hurt = false;
		nav.SetDestination(GameObject.Find ("weaponroot").transform.position);
		StartCoroutine (CheckDistance ());
		anim.SetBool ("attack", false);
		nav.speed = 1;


	}
	IEnumerator CheckDistance(){

			while (Vector3.Distance(GameObject.Find("weaponroot").transform.position, transform.position)  >10) {
			print ("checking dist");
			nav.SetDestination(GameObject.Find ("weaponroot").transform.position);
			yield return new WaitForSeconds (1f);
			}
		anim.SetBool ("attack", true);
		nav.speed = 0f;
		nav.acceleration = 30f;
		// hurt must be true before hurtplayer starts, because StartCoroutine runs its loop
		// condition at once.
		hurt = true;
		StartCoroutine (hurtplayer ());
		hurt = true;

	}



}
