/*
 * Runs the same gaze-driven shop as upgraderay, but it reads levels from and calls UP() on an
 * upgradesliderPP component. Each frame it casts a ray from camera1, moves the aim marker, and
 * prices whatever tagged sign the ray hits. It shows that price in tex and tex2, and while a fire
 * input is held it deducts the price from the "bank" PlayerPrefs entry. The UP2 branch uses a
 * 10-to-28 table stepping by 2 instead of steps of 1, and it caps at 30 instead of 20. The
 * shootable flag and the reset coroutine allow at most one UP or UP2 purchase attempt per second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class upgraderayPP : MonoBehaviour {
	public Camera camera1;
	public GameObject aim;
	private string upg;
	public TextMesh tex;
	public TextMesh tex2;
	/// <summary>
	/// Level copied from the hit upgradesliderPP each frame; it selects the price and gates
	/// purchases.
	/// </summary>
	private float current;
	/// <summary>
	/// Persists between frames, so an unmatched level keeps the last price assigned anywhere in
	/// Update.
	/// </summary>
	private float cost;
	private float oldcost;
	/// <summary>
	/// Re-read from PlayerPrefs right before every purchase test; the Start value is only an
	/// initial copy.
	/// </summary>
	private float bank;
	private string gun;
	private bool backup;
	
	/// <summary>
	/// Cleared by every UP or UP2 purchase attempt, successful or not, and restored one second
	/// later by reset().
	/// </summary>
	bool shootable = true;
	
	// Use this for initialization
	void Start () {
		bank = PlayerPrefs.GetInt ("bank");
		
	}
	
	// Update is called once per frame
	void Update () {
		
		RaycastHit hit;
		
		Vector3 fwd = camera1.transform.forward;
		
		Ray ray = new Ray (camera1.transform.position, fwd);
		
		if (Physics.Raycast (ray, out hit)) {
			// Fixed half-unit offset along the ray, independent of the hit distance.
			aim.transform.position = ray.GetPoint (.5f);
			
			
			if (hit.transform.tag == "UP") {
				upg = hit.transform.gameObject.GetComponent<upgradesliderPP> ().gunup;
				current = hit.transform.gameObject.GetComponent<upgradesliderPP> ().current;
				
				// Exact-match table for levels 10 to 90 in steps of 10, e.g. level 60 costs 60,000
				// and level 100 matches nothing.
				if (current == 10) {
					cost = 5000f;
				}
				
				
				if (current == 20) {
					cost = 10000f;
				}
				
				
				if (current == 30) {
					cost = 20000f;
				}
				
				
				if (current == 40) {
					cost = 30000f;
				}
				
				
				if (current == 50) {
					cost = 40000f;
				}
				
				if (current == 60) {
					cost = 60000f;
				}
				
				if (current == 70) {
					cost = 80000f;
				}
				
				
				if (current == 80) {
					cost = 100000f;
				}
				
				
				if (current == 90) {
					cost = 150000f;
				}
				
				// Currency format with no decimals in the current culture, e.g. 20000 shows as
				// "$20,000" under en-US.
				tex2.text = cost.ToString ("C0");
				
				// Only the twelve weapon codes set tex; other codes leave its earlier text in
				// place.
				if (upg == "SHDA") {
					tex.text = "Upgrade Shotgun Damage: " + cost.ToString ("C0");
				}
				
				if (upg == "SHRF") {
					tex.text = "Upgrade Shotgun Rate Of Fire: " + cost.ToString ("C0");
				}
				
				if (upg == "SHMC") {
					tex.text = "Upgrade Shotgun Magazine Capacity: " + cost.ToString ("C0");
				}
				
				if (upg == "PIDA") {
					tex.text = "Upgrade Pistol Damage: " + cost.ToString ("C0");
				}
				
				if (upg == "PIRF") {
					tex.text = "Upgrade Pistol Rate Of Fire: " + cost.ToString ("C0");
				}
				
				if (upg == "PIMC") {
					tex.text = "Upgrade Pistol Magazine Capacity: " + cost.ToString ("C0");
				}
				
				if (upg == "SMDA") {
					tex.text = "Upgrade SMG Damage: " + cost.ToString ("C0");
				}
				
				if (upg == "SMRF") {
					tex.text = "Upgrade SMG Rate Of Fire: " + cost.ToString ("C0");
				}
				
				if (upg == "SMMC") {
					tex.text = "Upgrade SMG Magazine Capacity: " + cost.ToString ("C0");
				}
				
				if (upg == "HMDA") {
					tex.text = "Upgrade HMG Damage: " + cost.ToString ("C0");
				}
				
				if (upg == "HMRF") {
					tex.text = "Upgrade HMG Rate Of Fire: " + cost.ToString ("C0");
				}
				
				if (upg == "HMMC") {
					tex.text = "Upgrade HMG Magazine Capacity: " + cost.ToString ("C0");
				}
				
				// Held button, either Fire1 axis, or the GearVR trigger axis above 0.1 all count
				// as firing.
				if (Input.GetButton ("Fire1") || Input.GetAxis ("Fire1") > .1 || (Input.GetAxis ("Oculus_GearVR_RIndexTrigger") > .1)) {
					// Level 100 closes the sign: after the 150,000 step from 90, no further
					// purchase is attempted.
					if (shootable == true && current < 100) {
						bank = PlayerPrefs.GetInt ("bank");
						// Needs strictly more than the price: a bank of exactly 10,000 cannot buy
						// level 20.
						if (bank > cost) {
							print ("PURCHASE");
							hit.transform.gameObject.GetComponent<upgradesliderPP> ().UP ();
							bank = bank - cost;
							
							// The float balance is truncated to int on storage.
							PlayerPrefs.SetInt ("bank", (int)bank);
							PlayerPrefs.Save ();
						}
						shootable = false;
						StartCoroutine (reset ());
					}
				}
			}
			
			// Like the res check below: only while "movement" is 1, after which it is set to 2.
			if ((hit.transform.tag == "move") && (PlayerPrefs.GetInt ("movement") == 1)) {
				
				// The bank must strictly exceed one million for this to sell.
				cost = 1000000;
				tex2.text = "$1,000,000";
				
				if (Input.GetButton ("Fire1") || Input.GetAxis ("Fire1") > .1 || (Input.GetAxis ("Oculus_GearVR_RIndexTrigger") > .1)) {
					if (shootable == true) {
						bank = PlayerPrefs.GetInt ("bank");
						if (bank > cost) {
							bank = bank - cost;
							PlayerPrefs.SetInt ("bank", (int)bank);
							PlayerPrefs.SetInt ("movement", 2);
							// One Save() here flushes both the deduction and the flag change.
							PlayerPrefs.Save ();
							hit.transform.gameObject.GetComponent<TextMesh> ().color = Color.green;
							hit.transform.gameObject.GetComponent<TextMesh> ().text = "Movement Bought";
							
						}
						
					}
				}
			}
			
			
			if ((hit.transform.tag == "resurrection") && (PlayerPrefs.GetInt ("res") == 1)) {
				
				
				// Mirrors move with a price of 500,000, and on success sets res to 2 so this
				// branch stops matching.
				cost = 500000;
				tex2.text = "$500,000";
				
				if (Input.GetButton ("Fire1") || Input.GetAxis ("Fire1") > .1 || (Input.GetAxis ("Oculus_GearVR_RIndexTrigger") > .1)) {
					if (shootable == true) {
						bank = PlayerPrefs.GetInt ("bank");
						if (bank > cost) {
							bank = bank - cost;
							PlayerPrefs.SetInt ("bank", (int)bank);
							PlayerPrefs.SetInt ("res", 2);
							PlayerPrefs.Save ();
							hit.transform.gameObject.GetComponent<TextMesh> ().color = Color.green;
							hit.transform.gameObject.GetComponent<TextMesh> ().text = "Resurrection Bought";
							
						}
						
						
					}
				}
				
			}
			
			
			// The low table here runs 10 to 28 in steps of 2, e.g. 16 costs 20,000; the 1000 to
			// 2400 table matches upgraderay's.
			if (hit.transform.tag == "UP2") {
				upg = hit.transform.gameObject.GetComponent<upgradesliderPP> ().gunup;
				current = hit.transform.gameObject.GetComponent<upgradesliderPP> ().current;
				
				// Printed before the lookup, so the cost shown is the value from before this
				// frame's table.
				print (current + hit.transform.name + cost);
				
				if (current == 10) {
					cost = 2000f;
				}
				
				if (current == 12) {
					cost = 5000f;
				}
				
				
				if (current == 14) {
					cost = 10000f;
				}
				
				
				if (current == 16) {
					cost = 20000f;
				}
				
				
				if (current == 18) {
					cost = 30000f;
				}
				
				
				if (current == 20) {
					cost = 40000f;
				}
				
				if (current == 22) {
					cost = 60000f;
				}
				
				if (current == 24) {
					cost = 80000f;
				}
				
				
				if (current == 26) {
					cost = 100000f;
				}
				
				
				
				if (current == 28) {
					cost = 150000f;
				}
				
				if (current == 1000) {
					cost = 2000f;
				}
				
				if (current == 1100) {
					cost = 5000f;
				}
				
				
				if (current == 1200) {
					cost = 10000f;
				}
				
				
				if (current == 1300) {
					cost = 20000f;
				}
				
				
				if (current == 1400) {
					cost = 30000f;
				}
				
				
				if (current == 1500) {
					cost = 40000f;
				}
				
				
				if (current == 1600) {
					cost = 50000f;
				}
				
				
				if (current == 1700) {
					cost = 60000f;
				}
				
				
				if (current == 1800) {
					cost = 70000f;
				}
				
				
				if (current == 1900) {
					cost = 80000f;
				}
				
				if (current == 2000) {
					cost = 90000f;
				}
				
				
				if (current == 2100) {
					cost = 100000f;
				}
				
				
				if (current == 2200) {
					cost = 110000f;
				}
				
				if (current == 2300) {
					cost = 120000f;
				}
				
				
				if (current == 2400) {
					cost = 150000f;
				}
				
				
				// Both meshes show only the price; UP2 signs carry no label.
				tex.text = cost.ToString ("C0");
				
				tex2.text = cost.ToString ("C0");
				
				if (Input.GetButton ("Fire1") || Input.GetAxis ("Fire1") > .1 || (Input.GetAxis ("Oculus_GearVR_RIndexTrigger") > .1)) {
					if (shootable == true) {
						bank = PlayerPrefs.GetInt ("bank");
						// 30 and 2500 are one step past the last entries (28 and 2400) and block
						// both the sale and the cooldown.
						if (current != 2500 && current != 30) {
							// Logs the price and balance actually compared on the next line.
							print ("cost: " + cost + "bank " + bank);
							if (bank > cost) {
								print ("PURCHASE2");
								hit.transform.gameObject.GetComponent<upgradesliderPP> ().UP ();
								bank = bank - cost;
								
								PlayerPrefs.SetInt ("bank", (int)bank);
								PlayerPrefs.Save ();
							}
							
							shootable = false;
							StartCoroutine (reset ());
						}
						
					}
				}
			}
		}
		
	}
	/// <summary>
	/// Restores shootable after one second; every purchase attempt launches a separate instance.
	/// </summary>
	IEnumerator reset ()
	{
		yield return new WaitForSeconds (1);
		shootable = true;
	}
}
