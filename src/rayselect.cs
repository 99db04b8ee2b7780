/*
 * Each frame casts a ray along camera1's forward direction, turns the TextMesh it hits red and
 * remembers that object in temp until the ray reaches another.
 */
using UnityEngine;
using UnityEngine.UI;
public class rayselect : MonoBehaviour 
{
	Transform temp;
	public GameObject camera1;
	Color og;
	GameObject pistol;
	bool colorchange = true;
	public bool on;
	bool trueonce = true;

	void Start()
	{
		on = false;
	}

	void Update()
	{
		RaycastHit hit;
		Vector3 fwd = camera1.transform.forward;
		Ray ray = new Ray(camera1.transform.position, fwd);


		if (Physics.Raycast(ray, out hit))
		{
			if(hit.transform.GetComponent<TextMesh>() != null)
			{
				if(hit.transform.tag == "text" && trueonce){
					// Only the first "text"-tagged hit's colour is saved, and every later restore
					// reuses it.
					og = hit.transform.GetComponent<TextMesh>().color;
					trueonce = false;
				}
				if(colorchange)
				{
					temp = hit.transform;
					hit.transform.GetComponent<TextMesh>().color = Color.red;
					colorchange = false;
				}
				// Restoring happens only while the ray hits some TextMesh; hitting nothing leaves
				// the last one red.
				if(hit.transform != temp || hit.transform.tag != "text")
				{
					temp.transform.GetComponent<TextMesh>().color = og;
					colorchange = true;
				}
			}
		}
	}
}
