/*
 * At start, writes the transforms of the five assigned weapon objects into slots 1 to 5 of the
 * player's weaponselector Weapons, leaving slot 0 as it was.
 */
using UnityEngine;

public class setweapons : MonoBehaviour 
{
	public GameObject player;
	public GameObject pistol;
	public GameObject smg;
	public GameObject pistol3;
	public GameObject shotgun;
	public GameObject HMG;

	// Use this for initialization
	void Start () 
	{
		setweps ();
	}

	void setweps()
	{
		// Weapons must already hold at least six entries, or this indexing throws.
		player.GetComponent<weaponselector> ().Weapons [1] = pistol.transform;
		player.GetComponent<weaponselector> ().Weapons [2] = smg.transform;
		player.GetComponent<weaponselector> ().Weapons [3] = pistol3.transform;
		player.GetComponent<weaponselector> ().Weapons [4] = shotgun.transform;
		player.GetComponent<weaponselector> ().Weapons [5] = HMG.transform;
    }

	// Update is called once per frame
	void Update () 
	{
	
	}
}
