using UnityEngine;

public class shot : MonoBehaviour {
	public GameObject pistol;
	public GameObject smg1;
	public int cost;
	public float hitpoints = 100f;

	// Use this for initialization
	void Start () {
	
	}


	/// <summary>
	/// Each hit reduces hitpoints, and while money exceeds cost it also charges that money and
	/// switches to weapon 4.
	/// </summary>
	void Damage(float damage){
		if (GameObject.Find ("SpawnObject").GetComponent<spawn> ().money > cost) {//cost of some kind
			GameObject.Find ("playerController").GetComponent<weaponselector> ().currentWeapon = 4;
			GameObject.Find ("SpawnObject").GetComponent<spawn>().money -= cost;
		}
		hitpoints = hitpoints - damage;

	}

	// Update is called once per frame
	void Update () {
	}
}
