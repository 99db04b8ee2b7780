using UnityEngine;

public class hammer1 : MonoBehaviour {
	Vector3 w5p;
	Quaternion w5r;
	
	Vector3 w6p;
	Quaternion w6r;
	
	Vector3 w7p;
	Quaternion w7r;

	Vector3 w8p;
	Quaternion w8r;

    public bool rebuilt;
    int t = 1;

	/// <summary>
	/// Here the w5 to w8 fields hold the starting poses of wood1 to wood4.
	/// </summary>
	void Start () {
		w5p = GameObject.Find ("wood1").transform.position;
		w5r = GameObject.Find ("wood1").transform.rotation;
		
		w6p = GameObject.Find ("wood2").transform.position;
		w6r = GameObject.Find ("wood2").transform.rotation;
		
		w7p = GameObject.Find ("wood3").transform.position;
		w7r = GameObject.Find ("wood3").transform.rotation;
		
		w8p = GameObject.Find ("wood4").transform.position;
		w8r = GameObject.Find ("wood4").transform.rotation;
	}
    /// <summary>
    /// Free rebuild, only once spawn level is above 3 and wood1 has moved. Restores all four planks
    /// and freezes them so physics cannot knock them loose again.
    /// </summary>
    public void Damage(float damage) {
        
		if (GameObject.Find ("SpawnObject").GetComponent <spawn>().level > 3 && GameObject.Find ("wood1").transform.position != w5p) {
                GameObject.Find("wood1").transform.position = w5p;
                GameObject.Find("wood1").transform.rotation = w5r;
                GameObject.Find("wood1").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

                GameObject.Find("wood2").transform.position = w6p;
                GameObject.Find("wood2").transform.rotation = w6r;
                GameObject.Find("wood2").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

                GameObject.Find("wood3").transform.position = w7p;
                GameObject.Find("wood3").transform.rotation = w7r;
                GameObject.Find("wood3").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

                GameObject.Find("wood4").transform.position = w8p;
                GameObject.Find("wood4").transform.rotation = w8r;
                GameObject.Find("wood4").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		}
    }

    /// <summary>
    /// Parks the planks at y = -10. Rotation and constraints are untouched, and Damage then sees
    /// wood1 as moved.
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
