/*
 * Weapon purchase target: on Damage, if spawn money strictly exceeds cost, it sets the player's
 * weapon to 5 and deducts cost; equal money buys nothing.
 */
using UnityEngine;

public class gunm : MonoBehaviour {
	public int cost;
	void Damage(float damage) {
		if (GameObject.Find ("SpawnObject").GetComponent<spawn> ().money > cost) {
            GameObject.Find ("playerController").GetComponent<weaponselector> ().currentWeapon = 5;
			GameObject.Find ("SpawnObject").GetComponent<spawn> ().money -= cost;
		}
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
