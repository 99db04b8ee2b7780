/*
 * Destroys its game object once about nine seconds have passed.
 */
using UnityEngine;

public class killself : MonoBehaviour {
	float time = 1.0f;

	void Start () {
	
	}

	void Update () {
		time += 1*Time.deltaTime;
		if (time > 10) {
			Destroy(this.gameObject);
		}

	}
}
