/*
 * Holds player progress and per-weapon stats on one scene component, reachable through a static
 * reference, and persists them as JSON in gamedata.dat under the persistent data path. OnEnable
 * loads that file, Save copies the fields into a gamedat object and writes it, and debugreset
 * assigns fixed starting values.
 */
using System;
using System.IO;
using UnityEngine;

public class gamedata : MonoBehaviour
{    
    /// <summary>
    /// Assigned in Awake, so it points to the last instance awakened; other scripts reach the data
    /// through it.
    /// </summary>
    public static gamedata gdata;

	public bool first;
	public float timesbought;
	public float health;
	public float bank;
    public float reload;
	public bool resurrection;
	public bool movement;
	public bool up1;

	public float PIDA;
	public float PIRF;
	public float PIMC; // pistol
	public float PISL;

	public float SHDA;
	public float SHRF;
	public float SHMC; // shotgun

	public float SMDA;
	public float SMRF;
	public float SMMC; // smg

	public float HMDA;
	public float HMRF;
	public float HMMC; // heavy machine gun

	void Awake()
	{
		gdata = this;
    }
	
	void OnEnable()
	{
		// Awake has already run on this object, so gdata is set; when the file is missing, fields
		// keep their inspector values.
		load ();
	}
	
	void OnDisable()
	{
	}
	
	public void Save()
	{
		gamedat gamedat = new gamedat();
		gamedat.timesbought = timesbought;
		gamedat.first = first;
        gamedat.health = health;
        gamedat.bank = bank;
        gamedat.reload = reload;
        gamedat.resurrection = resurrection;
		gamedat.movement = movement;
		
		gamedat.PIDA = PIDA;
		gamedat.PIRF = PIRF;
		gamedat.PIMC = PIMC;
		
		gamedat.SHDA = SHDA;
		gamedat.SHRF = SHRF;
		gamedat.SHMC = SHMC;
		
		gamedat.SMDA = SMDA;
		gamedat.SMRF = SMRF;
		gamedat.SMMC = SMMC;
		
		gamedat.HMDA = HMDA;
		gamedat.HMRF = HMRF;
		gamedat.HMMC = HMMC;

        // Replaces the whole file on each call, so a save always reflects every field copied
        // above.
        File.WriteAllText (Application.persistentDataPath + "/gamedata.dat", JsonUtility.ToJson (gamedat));
		
        print("saved bank data: " + gdata.bank);
	}
	
	public void load()
	{
		if (File.Exists(Application.persistentDataPath + "/gamedata.dat")) {
			gamedat gamedat;
			try {
				gamedat = JsonUtility.FromJson<gamedat> (File.ReadAllText (Application.persistentDataPath + "/gamedata.dat"));
			} catch (ArgumentException) {
				return;
			}
			if (gamedat == null) {
				return;
			}
			
			timesbought = gamedat.timesbought;
			first = gamedat.first;
			health = gamedat.health;
			bank = gamedat.bank;
			reload = gamedat.reload;
			resurrection = gamedat.resurrection;
			movement = gamedat.movement;
		
			PIDA = gamedat.PIDA;
			PIRF = gamedat.PIRF;
			PIMC = gamedat.PIMC;
		
			SHDA = gamedat.SHDA;
			SHRF = gamedat.SHRF;
			SHMC = gamedat.SHMC;
		
			SMDA = gamedat.SMDA;
			SMRF = gamedat.SMRF;
			SMMC = gamedat.SMMC;
		
			HMDA = gamedat.HMDA;
			HMRF = gamedat.HMRF;
			HMMC = gamedat.HMMC;
			
		}
	}
	
	// default debug reset state for full testing
	public void debugreset()
	{
		// Only changes memory; Save must be called for these values to reach the file.
		first = true;
		timesbought = 0;
		health = 1000;
		bank = 0;
		reload = 10;
		resurrection = false;
		movement = false;
		
		PIDA = 20;
		PIRF = 20;
		PIMC = 20;
		
		SHDA = 50;
		SHRF = 10;
		SHMC = 10;
		
		SMDA = 20;
		SMRF = 60;
		SMMC = 40;
		
		HMDA = 40;
		HMRF = 40;
		HMMC = 50;
	}
}
