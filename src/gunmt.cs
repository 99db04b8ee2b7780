using UnityEngine;

public class gunmt : MonoBehaviour {

	/// <summary>
	/// Any hit gives weapon 5 with no money check or charge.
	/// </summary>
	void Damage(float damage) {
		GameObject.Find ("playerController").GetComponent <weaponselector>().currentWeapon = 5;
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
