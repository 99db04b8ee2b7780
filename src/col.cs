using UnityEngine;

public class col : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}void OnCollisionEnter(Collision other)
	{
		
		// These checks only log; nothing is removed here.
		if(other.gameObject.tag == "zombie")
		{
			
			print ("zombie destroyed");
		}
		if(other.gameObject.tag == "Ball")
		{
			
			print ("ball destroyed");
		}
		// Logs for any collider whose name is not empty.
		if (other.gameObject.name != string.Empty)
		{
			
			print ("old script working");
		}
	}
}
