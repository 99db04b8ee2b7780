using UnityEngine;

public class doorController : MonoBehaviour {
	public float doorStrength = 1000f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision col)
	{
		// Each hit costs 10, so the default 1000 reaches zero after 100 collisions.
		doorStrength = doorStrength - 10;
		print ("Detected Collision with" + col.gameObject);
	}
}
