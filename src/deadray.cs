using UnityEngine;

public class deadray : MonoBehaviour {
	public Camera camera1;
	bool trueonce;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		
		RaycastHit hitinfo;
		Vector3 fwd = camera1.transform.forward;
		Ray ray = new Ray(camera1.transform.position, fwd);

		
		// Casts along the camera's view every frame with no distance limit; hits are only logged.
		if ((Physics.Raycast(ray, out hitinfo)))
			
	{
		print (hitinfo);
		if (hitinfo.transform.tag == "text" && trueonce == true)
		{
			
		}
	}



	}
}
