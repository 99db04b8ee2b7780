/*
 * Sends a NavMeshAgent enemy toward waypoint1 at start and switches its animator to attack when it
 * collides with any named object.
 */
using UnityEngine;
using UnityEngine.AI;

public class death : MonoBehaviour {
	NavMeshAgent nav;
	Animator anim;
	public GameObject waypoint1;
	public float speed = 1f;
	public bool attack;
	public bool follow;
	public float timer;
	void OnCollisionEnter (Collision col) {
		if (col.gameObject.name != string.Empty) {
			print ("is this working");
			anim.SetBool ("attack", true);


		}

	}
	// Use this for initialization
	void Start () {
		nav = GetComponent<NavMeshAgent>();
		anim = GetComponent<Animator>();
		// This runs only once, so it moves the object by just a single frame's step of speed times
		// deltaTime.
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
		anim.SetFloat("Speed",10);
		nav.SetDestination(waypoint1.transform.position);



	
	}
	

	// Update is called once per frame
	void Update () {

	}
}
