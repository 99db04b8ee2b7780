/*
 * Shooting this buys weapon 3: when SpawnObject's money is strictly above cost, cost is deducted
 * and weaponselector switches to it.
 */
using UnityEngine;

public class akimbo : MonoBehaviour {

	public int cost;

	void Damage(float damage)
	{
		if (GameObject.Find ("SpawnObject").GetComponent<spawn> ().money > cost) {
			GameObject.Find ("playerController").GetComponent<weaponselector> ().currentWeapon = 3;
			GameObject.Find ("SpawnObject").GetComponent<spawn> ().money -= cost;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
}
