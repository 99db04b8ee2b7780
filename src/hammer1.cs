/*
 * Restores four planks, wood1 to wood4, to the poses recorded at Start and freezes their
 * rigidbodies. It does this only when Damage arrives after the spawn level exceeds 3 and wood1 has
 * moved, and nothing is charged. hidewood moves all four to a point 10 units below the origin,
 * which leaves wood1 off its recorded spot, so a later qualifying Damage brings the set back.
 */
using UnityEngine;

public class hammer1 : MonoBehaviour {
	Vector3 w1p;
	Quaternion w1r;
	
	Vector3 w2p;
	Quaternion w2r;
	
	Vector3 w3p;
	Quaternion w3r;

	Vector3 w4p;
	Quaternion w4r;

    public bool rebuilt;
    int t = 1;

	/// <summary>
	/// Records the starting poses of wood1 to wood4.
	/// </summary>
	void Start () {
		w1p = GameObject.Find ("wood1").transform.position;
		w1r = GameObject.Find ("wood1").transform.rotation;
		
		w2p = GameObject.Find ("wood2").transform.position;
		w2r = GameObject.Find ("wood2").transform.rotation;
		
		w3p = GameObject.Find ("wood3").transform.position;
		w3r = GameObject.Find ("wood3").transform.rotation;
		
		w4p = GameObject.Find ("wood4").transform.position;
		w4r = GameObject.Find ("wood4").transform.rotation;
	}
    public void Damage(float damage) {
        
		// Both tests must pass. At level 3 a displaced set stays down however often it is hit;
		// above 3 one hit restores all four, as long as wood1 is among the moved planks.
		if (GameObject.Find ("SpawnObject").GetComponent <spawn>().level > 3 && GameObject.Find ("wood1").transform.position != w1p) {
                GameObject.Find("wood1").transform.position = w1p;
                GameObject.Find("wood1").transform.rotation = w1r;
                GameObject.Find("wood1").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

                GameObject.Find("wood2").transform.position = w2p;
                GameObject.Find("wood2").transform.rotation = w2r;
                GameObject.Find("wood2").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

                GameObject.Find("wood3").transform.position = w3p;
                GameObject.Find("wood3").transform.rotation = w3r;
                GameObject.Find("wood3").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

                GameObject.Find("wood4").transform.position = w4p;
                GameObject.Find("wood4").transform.rotation = w4r;
                GameObject.Find("wood4").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		}
    }

    /// <summary>
    /// Changes position only; rotation and rigidbody constraints are left as they were.
    /// </summary>
    public void hidewood () {

		GameObject.Find ("wood1").transform.position = new Vector3(0f, -10f, 0f);
		GameObject.Find ("wood2").transform.position = new Vector3(0f, -10f, 0f);
		GameObject.Find ("wood3").transform.position = new Vector3(0f, -10f, 0f);
		GameObject.Find ("wood4").transform.position = new Vector3(0f, -10f, 0f);

	}
	// Update is called once per frame
	void Update () {
	}
}
