/*
 * Damage sets the headshot flag and subtracts each hit's damage from headpoints.
 */
using UnityEngine;
using UnityEngine.UI;

public class head : MonoBehaviour {
	public bool headshot;
	public GameObject zombie;
	public float headpoints = 10f;
	int t = 1;

	void Start () {

	}

	void Damage(float damage)
	{
		headshot = true;
		headpoints = headpoints - damage;

	}

}
