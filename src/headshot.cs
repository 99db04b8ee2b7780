/*
 * Handles a hit while the linked Girl still has over 20 hp by setting hs, hiding the head at zero
 * scale and spawning a blood impact.
 */
using UnityEngine;
using UnityEngine.UI;

public class headshot : MonoBehaviour {
	public bool hs;
	public GameObject head;
	public GameObject impactblood;

	 GameObject decal;

	public GameObject Girl;

	void Damage(float damage)
	{
		if (Girl.GetComponent<Girl>().hp > 20) {
			hs = true;
			head.transform.localScale = new Vector3 (0, 0, 0);
			decal = Instantiate (impactblood, transform.position, Quaternion.FromToRotation (Vector3.up, transform.position));
			// Adds a random turn of -90 to 89 degrees about the decal's own up axis.
			decal.transform.localRotation = decal.transform.localRotation * Quaternion.Euler (0f, Random.Range (-90, 90), 0f);
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
