/*
 * Rebuilds four planks, wood5 to wood8. Start records their poses. On each Damage where wood5 has
 * left its recorded position, it charges 100 from spawn money, moves all four back and freezes
 * their rigidbodies.
 */
using UnityEngine;

public class hammer : MonoBehaviour {

	Vector3 w5p;
	Quaternion w5r;

	Vector3 w6p;
	Quaternion w6r;

	Vector3 w7p;
	Quaternion w7r;

	Vector3 w8p;
	Quaternion w8r;

	void Start () {
		w5p = GameObject.Find ("wood5").transform.position;
		w5r = GameObject.Find ("wood5").transform.rotation;
		
		w6p = GameObject.Find ("wood6").transform.position;
		w6r = GameObject.Find ("wood6").transform.rotation;
		
		w7p = GameObject.Find ("wood7").transform.position;
		w7r = GameObject.Find ("wood7").transform.rotation;
		
		// wood8 returns to this fixed point rather than to its starting position; only its
		// rotation is recorded.
		w8p = new Vector3(34.9f, 2.4f, 12.82f);
		w8r = GameObject.Find ("wood8").transform.rotation;
	}

	void Damage(float damage) {
		// Only wood5 is checked, so a rebuild needs wood5 itself to have moved; Vector3 inequality
		// ignores differences within a tiny tolerance.
		if (GameObject.Find ("wood5").transform.position != w5p) {
			GameObject.Find ("SpawnObject").GetComponent <spawn>().money -= 100;
			print("rebuild");
			GameObject.Find ("wood5").transform.position = w5p;
			GameObject.Find ("wood5").transform.rotation = w5r;
			// FreezeAll keeps physics from shifting the restored plank again until its constraints
			// change.
			GameObject.Find ("wood5").GetComponent <Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
			
			GameObject.Find ("wood6").transform.position = w6p;
			GameObject.Find ("wood6").transform.rotation = w6r;
			GameObject.Find ("wood6").GetComponent <Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
			
			GameObject.Find ("wood7").transform.position = w7p;
			GameObject.Find ("wood7").transform.rotation = w7r;
			GameObject.Find ("wood7").GetComponent <Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
			
			GameObject.Find ("wood8").transform.position = w8p;
			GameObject.Find ("wood8").transform.rotation = w8r;
			GameObject.Find ("wood8").GetComponent <Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
		}

	}
	
	// Update is called once per frame
	void Update () {

	}
}
