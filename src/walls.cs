/*
 * Slides four walls 0.01 units per frame, two along x and two along z in opposite directions,
 * until about 10 seconds have gone by. The step is per frame, not per second, so the distance
 * moved depends on frame rate.
 */
using UnityEngine;

public class walls : MonoBehaviour {
	public GameObject wal1, wal2, wal3, wal4;
	float time;
	/// <summary>
	/// True while the walls are still moving.
	/// </summary>
	bool stop = true;
	// Use this for initialization
	void Start () {
		time = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (stop) {
			wal1.transform.position = new Vector3 (wal1.transform.position.x + .01f, wal1.transform.position.y, wal1.transform.position.z);
			wal2.transform.position = new Vector3 (wal2.transform.position.x, wal2.transform.position.y, wal2.transform.position.z + .01f);
			wal3.transform.position = new Vector3 (wal3.transform.position.x - .01f, wal3.transform.position.y, wal3.transform.position.z);
			wal4.transform.position = new Vector3 (wal4.transform.position.x, wal4.transform.position.y, wal4.transform.position.z - .01f);
			time = time + Time.deltaTime;
		}
		// time only grows while moving, so once it passes 10 it stays fixed.
		if (time > 10) {
			stop = false;
		}
	}
}
