/*
 * Runs the scripted opening. Start caches the Animator on girlz, sets the player's weapon to 6 and
 * starts Room1, which polls until PC passes z 49 and then makes girlz stand and follow through
 * ZCv2. wave2 spawns two warz copies at fixed points and starts room2start, which polls every half
 * second until PC passes z 56 and then activates room2. gamedat is a serializable record of
 * counters, flags and upgrade values.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[Serializable]
class gamedat{
	public float timesbought;
	public float health;
    public float bank;
    public float reload;
    public bool first;
    public bool resurrection;
    public bool movement;
	//Upgrades
	public float PIDA;
	public float PIRF;
	public float PIMC;
	
	public float SHDA;
	public float SHRF;
	public float SHMC;

	public float SMDA;
	public float SMRF;
	public float SMMC;

	public float HMDA;
	public float HMRF;
	public float HMMC;	
}
public class gamescript : MonoBehaviour {
	public GameObject PC;
	Animator anim;
	public GameObject warz;
	public GameObject girlz;
	public GameObject room2;
	bool alwaystrue = true;

	void Start () {
		anim = girlz.GetComponent<Animator>();
		StartCoroutine (Room1 ());
		GameObject.Find ("playerController").GetComponent <weaponselector>().currentWeapon = 6;
	}

	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator Room1 () {
		// The position is checked only on each 2-second wake, so girlz may stand up to 2 s after
		// the player crosses.
		while (PC.transform.position.z < 49f) {
			yield return new WaitForSeconds (2f);
		}
		anim.SetBool ("Stand", true);
		girlz.GetComponent <ZCv2>().follow();
	}

	public void wave2 () {
		Instantiate(warz, new Vector3(69.86f, 4.39f, 54.66f), transform.rotation);
		Instantiate(warz, new Vector3(83f, 4.4f, 55.5f), transform.rotation);

		StartCoroutine (room2start ());
	}

	IEnumerator room2start () {
		while (PC.transform.position.z < 56f) {
			print ("The player is at Z: " + PC.transform.position.z);
			yield return new WaitForSeconds (.5f);	
		}
		print ("start fucking room2" + PC.transform.position.z);
		room2.SetActive(true);
	}	
}
