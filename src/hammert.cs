using UnityEngine;

public class hammert : MonoBehaviour {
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
    /// Records the intact poses of wood1 to wood4 in the w5 to w8 fields.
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
    /// Every hit rebuilds, free and with no moved or level check. Each plank gets its stored pose
    /// back and is frozen, and rebuilt is set each time.
    /// </summary>
    public void Damage(float damage) {

        rebuilt = true;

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

	/// <summary>
	/// Parks the planks at y = -10 and leaves rotation and constraints as they are. The next Damage
	/// restores them.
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
