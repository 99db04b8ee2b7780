using UnityEngine;

public class door2E : MonoBehaviour {
	Rigidbody rb;
	Vector3 explosionPos;
	bool blown;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody> ();
		// Blast point sits 3 units left of and 2 above the start position.
		explosionPos = new Vector3 (transform.position.x -3, transform.position.y + 2, transform.position.z);

	}
	
	// Update is called once per frame
	void Update () {
		if (GameObject.Find ("SpawnObject") != null) {
			// The impulse is applied once, on the first frame of level 5.
			if (GameObject.Find ("SpawnObject").GetComponent<spawn> ().level == 5 && blown == false) {
				blown = true;
				rb.AddExplosionForce (30, explosionPos, 10, -5, ForceMode.Impulse);
				print ("explosion");

			}
		}
	}
}
