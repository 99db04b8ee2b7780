/*
 * Merges saved upgrade values into PlayerPrefs and loads them into public fields. Start copies
 * each value from gamedata.gdata into its PlayerPrefs key when it is larger, then saves. backups
 * then raises every key except bank to a floor, saves again and calls sets to copy all keys into
 * the fields, and Start reads the same keys once more. PlayerPrefs.GetInt returns 0 for a missing
 * key, so on a first run any positive gdata value is copied and every floor applies.
 */
using UnityEngine;

public class backup : MonoBehaviour {
	/// <summary>
	/// Floored to 1 by backups, so it is never below 1 after Start.
	/// </summary>
	public int first;
	public float timesbought;
	public float health;
	/// <summary>
	/// Read from the "bank" key, which has no floor.
	/// </summary>
	public float bank;
	public float reload;
	/// <summary>
	/// 1 by default, and 2 once gdata's resurrection flag has been seen; movement works the same
	/// way.
	/// </summary>
	public int res;
	public int movement;
	public bool up1;
	public float PIDA;
	public float PIRF;
	public float PIMC;
	public float PISL;
	public float SHDA;
	public float SHRF;
	public float SHMC;
	public float SMDA;
	public float SMRF;
	public float SMMC;
	public float HMDA;
	public float HMRF;
	public float HMMC;

	// Use this for initialization
	void Start () {
		if (gamedata.gdata.health > PlayerPrefs.GetInt ("health")) {
			// The (int) cast truncates, so 1500.9 becomes 1500.
			PlayerPrefs.SetInt ("health", (int)gamedata.gdata.health);
		}
		if (gamedata.gdata.bank > PlayerPrefs.GetInt ("bank")) {
			// bank is moved rather than copied: once the larger value is stored, gdata's bank is
			// zeroed and saved, so the same amount is not merged twice.
			PlayerPrefs.SetInt ("bank", (int)gamedata.gdata.bank);
			gamedata.gdata.bank = 0;
			gamedata.gdata.Save ();
		}
		if (gamedata.gdata.reload > PlayerPrefs.GetInt ("reload")) {
			// Odd whole reload values are rounded up to even, so 7 is stored as 8 and 6 as 6. The
			// float remainder of 7.5 is 1.5, so 7.5 is stored as 7.
			if (gamedata.gdata.reload % 2 == 1) {
				PlayerPrefs.SetInt ("reload", 1 + (int)gamedata.gdata.reload);
			} else {
				PlayerPrefs.SetInt ("reload", (int)gamedata.gdata.reload);
			}
		}
		// Only raises the flag; a false value leaves any earlier 2 in place.
		if (gamedata.gdata.resurrection == true) {
			PlayerPrefs.SetInt ("res", 2);
		}
		if (gamedata.gdata.movement == true) {
			PlayerPrefs.SetInt ("movement", 2);
		}
		if (gamedata.gdata.PIDA > PlayerPrefs.GetInt ("PIDA")) {
			PlayerPrefs.SetInt ("PIDA", (int)gamedata.gdata.PIDA);
		}
		if (gamedata.gdata.PIRF > PlayerPrefs.GetInt ("PIRF")) {
			PlayerPrefs.SetInt ("PIRF", (int)gamedata.gdata.PIRF);
		}
		if (gamedata.gdata.PIMC > PlayerPrefs.GetInt ("PIMC")) {
			PlayerPrefs.SetInt ("PIMC", (int)gamedata.gdata.PIMC);
		}



		if (gamedata.gdata.SHDA > PlayerPrefs.GetInt ("SHDA")) {
			PlayerPrefs.SetInt ("SHDA", (int)gamedata.gdata.SHDA);
		}
		if (gamedata.gdata.SHRF > PlayerPrefs.GetInt ("SHRF")) {
			PlayerPrefs.SetInt ("SHRF", (int)gamedata.gdata.SHRF);
		}
		if (gamedata.gdata.SHMC > PlayerPrefs.GetInt ("SHMC")) {
			PlayerPrefs.SetInt ("SHMC", (int)gamedata.gdata.SHMC);
		}

		if (gamedata.gdata.SMDA > PlayerPrefs.GetInt ("SMDA")) {
			PlayerPrefs.SetInt ("SMDA", (int)gamedata.gdata.SMDA);
		}
		if (gamedata.gdata.SMRF > PlayerPrefs.GetInt ("SMRF")) {
			PlayerPrefs.SetInt ("SMRF", (int)gamedata.gdata.SMRF);
		}
		if (gamedata.gdata.SMMC > PlayerPrefs.GetInt ("SMMC")) {
			PlayerPrefs.SetInt ("SMMC", (int)gamedata.gdata.SMMC);
		}

		if (gamedata.gdata.HMDA > PlayerPrefs.GetInt ("HMDA")) {
			PlayerPrefs.SetInt ("HMDA", (int)gamedata.gdata.HMDA);
		}
		if (gamedata.gdata.HMRF > PlayerPrefs.GetInt ("HMRF")) {
			PlayerPrefs.SetInt ("HMRF", (int)gamedata.gdata.HMRF);
		}
		if (gamedata.gdata.HMMC > PlayerPrefs.GetInt ("HMMC")) {
			PlayerPrefs.SetInt ("HMMC", (int)gamedata.gdata.HMMC);
		}
		// Saves the merge before backups applies its floors.
		PlayerPrefs.Save ();

		backups ();
		health = PlayerPrefs.GetInt ("health");
		first = PlayerPrefs.GetInt ("first");
		this.bank = PlayerPrefs.GetInt ("bank");
		reload = PlayerPrefs.GetInt ("reload");
		res = PlayerPrefs.GetInt ("res");
		movement = PlayerPrefs.GetInt ("movement");
		PIDA = PlayerPrefs.GetInt ("PIDA");
		PIRF = PlayerPrefs.GetInt ("PIRF");
		PIMC = PlayerPrefs.GetInt ("PIMC");
		SHDA = PlayerPrefs.GetInt ("SHDA");
		SHRF = PlayerPrefs.GetInt ("SHRF");
		SHMC = PlayerPrefs.GetInt ("SHMC");
		SMDA = PlayerPrefs.GetInt ("SMDA");
		SMRF = PlayerPrefs.GetInt ("SMRF");
		SMMC = PlayerPrefs.GetInt ("SMMC");
		HMDA = PlayerPrefs.GetInt ("HMDA");
		HMRF = PlayerPrefs.GetInt ("HMRF");
		HMMC = PlayerPrefs.GetInt ("HMMC");
	}

	/// <summary>
	/// Floors: health 1000; first, res and movement 1; reload 10; weapon keys between 10 and 60.
	/// For example, a stored health of 800 becomes 1000, while 1200 stays.
	/// </summary>
	void backups() {
		print ("GOGOGOGO" + PlayerPrefs.GetInt ("health"));
		if (PlayerPrefs.GetInt ("health") < 1000) {
			PlayerPrefs.SetInt ("health", 1000);
		}

		if (PlayerPrefs.GetInt ("first") < 1) {
			PlayerPrefs.SetInt ("first", 1);
		}

		if (PlayerPrefs.GetInt ("reload") < 10) {
			PlayerPrefs.SetInt ("reload", 10);
		}
		if (PlayerPrefs.GetInt ("res") < 1) {
			PlayerPrefs.SetInt ("res", 1);
		}
		if (PlayerPrefs.GetInt ("movement") < 1) {
			PlayerPrefs.SetInt ("movement", 1);
		}


		if (PlayerPrefs.GetInt ("PIDA") < 20) {
			PlayerPrefs.SetInt ("PIDA", 20);
		}
		if (PlayerPrefs.GetInt ("PIRF") < 20) {
			PlayerPrefs.SetInt ("PIRF", 20);
		}
		if (PlayerPrefs.GetInt ("PIMC") < 20) {
			PlayerPrefs.SetInt ("PIMC", 20);
		}


		if (PlayerPrefs.GetInt ("SHDA") < 50) {
			PlayerPrefs.SetInt ("SHDA", 50);
		}
		if (PlayerPrefs.GetInt ("SHRF") < 10) {
			PlayerPrefs.SetInt ("SHRF", 10);
		}
		if (PlayerPrefs.GetInt ("SHMC") < 30) {
			PlayerPrefs.SetInt ("SHMC", 30);
		}

		if (PlayerPrefs.GetInt ("SMDA") < 20) {
			PlayerPrefs.SetInt ("SMDA", 20);
		}
		if (PlayerPrefs.GetInt ("SMRF") < 60) {
			PlayerPrefs.SetInt ("SMRF", 60);
		}
		if (PlayerPrefs.GetInt ("SMMC") < 40) {
			PlayerPrefs.SetInt ("SMMC", 40);
		}

		if (PlayerPrefs.GetInt ("HMDA") < 40) {
			PlayerPrefs.SetInt ("HMDA", 40);
		}
		if (PlayerPrefs.GetInt ("HMRF") < 40) {
			PlayerPrefs.SetInt ("HMRF", 40);
		}
		if (PlayerPrefs.GetInt ("HMMC") < 50) {
			PlayerPrefs.SetInt ("HMMC", 50);
		}
		PlayerPrefs.Save ();
		// sets runs after Save, so the fields match what was just written.
		sets ();
	}
	/// <summary>
	/// Copies every key into its field; the int values widen to float for the float fields.
	/// </summary>
	void sets() {
		health = PlayerPrefs.GetInt ("health");
		first = PlayerPrefs.GetInt ("first");
		this.bank = PlayerPrefs.GetInt ("bank");
		reload = PlayerPrefs.GetInt ("reload");
		res = PlayerPrefs.GetInt ("res");
		movement = PlayerPrefs.GetInt ("movement");
		PIDA = PlayerPrefs.GetInt ("PIDA");
		PIRF = PlayerPrefs.GetInt ("PIRF");
		PIMC = PlayerPrefs.GetInt ("PIMC");
		SHDA = PlayerPrefs.GetInt ("SHDA");
		SHRF = PlayerPrefs.GetInt ("SHRF");
		SHMC = PlayerPrefs.GetInt ("SHMC");
		SMDA = PlayerPrefs.GetInt ("SMDA");
		SMRF = PlayerPrefs.GetInt ("SMRF");
		SMMC = PlayerPrefs.GetInt ("SMMC");
		HMDA = PlayerPrefs.GetInt ("HMDA");
		HMRF = PlayerPrefs.GetInt ("HMRF");
		HMMC = PlayerPrefs.GetInt ("HMMC");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
