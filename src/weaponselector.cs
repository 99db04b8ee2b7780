using UnityEngine;

/// <summary>
/// Holds the player's weapons by slot; each frame only the selected slot's weapon is active.
/// </summary>
public class weaponselector : MonoBehaviour {
	public int currentWeapon;
	public Transform[] Weapons = new Transform[7];

	void Update () {
		for (int i = 0; i < Weapons.Length; i++) {
			if (Weapons [i] != null) {
				Weapons [i].gameObject.SetActive (i == currentWeapon);
			}
		}
	}
}
