using UnityEngine;

public class culltest : MonoBehaviour {
	public Camera cam;
	// Use this for initialization
	void Start () {
		// The camera then draws only the Ladder layer.
		cam.cullingMask = 1 << LayerMask.NameToLayer("Ladder");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
