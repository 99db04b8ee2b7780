/*
 * Damage erases all PlayerPrefs, including the bank total, and deletes the saved gamedata.dat
 * file.
 */
using UnityEngine;
using System.IO;

public class deletedata : MonoBehaviour {
	public void Damage(float damage)
	{
		PlayerPrefs.DeleteAll ();
		File.Delete(Application.persistentDataPath + "/gamedata.dat");
	}
	// Use this for initialization
	void Start () {
	
	}

}
