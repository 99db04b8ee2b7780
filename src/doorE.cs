/*
 * Holds a door that can be blown apart or put back in the pose recorded in Start; resetpos
 * restores that pose and sets doorrebuilt.
 */
using UnityEngine;

public class doorE : MonoBehaviour {
	Rigidbody rb;
	Vector3 explosionPos;
	float timer;
	public Vector3 startpos;
	public Quaternion startrot;
	bool turnoff;
	public bool doorrebuilt;
	public void resetpos()
	{
		transform.position = startpos;
		transform.rotation = startrot;
		doorrebuilt = true;

	}
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody> ();
	

		explosionPos = new Vector3 (4,9,-14);
		doorrebuilt = false;
		turnoff = false;

		startpos = transform.position;
		startrot = transform.rotation;
	}
	public void explode(){
		// Constraints are cleared first, because otherwise the impulse could not move or spin the
		// door.
		rb.constraints = RigidbodyConstraints.None;
		rb.AddExplosionForce (500, explosionPos, 10, -5, ForceMode.Impulse);
		Destroy (gameObject, 5f);	}
	// Update is called once per frame

	void Update () {
		
	}     
}
