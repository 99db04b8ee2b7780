/*
 * Runs a gaze-driven shop. Each frame it casts a ray along camera1's forward axis, parks the aim
 * marker half a unit along it, and reacts to the tag of whatever the ray hits. Objects tagged UP
 * or UP2 carry an upgradeslider whose current level picks a price from a fixed table. The price is
 * shown in tex and tex2, and while a fire input is held it is taken from the "bank" PlayerPrefs
 * entry before the slider's UP() is called. Objects tagged move or resurrection sell a one-off
 * unlock gated on a PlayerPrefs flag being 1. The shootable flag and the reset coroutine allow at
 * most one UP or UP2 purchase attempt per second.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class upgraderay : MonoBehaviour {
	public Camera camera1;
	public GameObject aim;
	private string upg;
	public TextMesh tex;
	public TextMesh tex2;
	/// <summary>
	/// Level copied from the hit upgradeslider each frame; it selects the price and gates
	/// purchases.
	/// </summary>
	private float current;
	/// <summary>
	/// Kept across frames: a level that matches no table entry leaves the price from the last
	/// assignment, even one made while looking at a different sign.
	/// </summary>
	private float cost;
	private float oldcost;
	/// <summary>
	/// Float copy of the integer "bank" pref. It is re-read just before each purchase check, so the
	/// value loaded in Start never decides a sale.
	/// </summary>
	private float bank;
	private string gun;
	private bool backup;

	/// <summary>
	/// Cleared after every UP or UP2 purchase attempt, whether or not the bank covered it, and
	/// restored by reset() one second later.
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
			// The marker sits at a fixed 0.5 units along the ray rather than at the hit point.
			aim.transform.position = ray.GetPoint (.5f);
			
			
			if (hit.transform.tag == "UP") {
				upg = hit.transform.gameObject.GetComponent<upgradeslider> ().gunup;
				current = hit.transform.gameObject.GetComponent<upgradeslider> ().current;
				print (upg);
				
				// Price table keyed on exact levels 10 through 90 in steps of 10, matching the +10
				// that UP() applies to weapon codes. For example, a slider at 40 shows 30,000,
				// while at 0 or 100 nothing here matches.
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
				
				// C0 formats as currency in the current culture with no decimals, e.g. 150000
				// becomes "$150,000" under en-US.
				tex2.text = cost.ToString ("C0");
				
				// Only the twelve weapon codes get a label; any other gunup leaves tex showing
				// whatever it held before.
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
				
				// Fire counts as held if the button is down or either axis passes 0.1, so analog
				// triggers mapped to these axes also trigger a purchase.
				if (Input.GetButton ("Fire1") || Input.GetAxis ("Fire1") > .1 || (Input.GetAxis ("Oculus_GearVR_RIndexTrigger") > .1)) {
					// Level 100 is the cap here: once 90 is bought for 150,000, UP() moves it to
					// 100 and no further sale is tried.
					if (shootable == true && current < 100) {
						bank = PlayerPrefs.GetInt ("bank");
						// Strict comparison: a bank holding exactly the price is refused, e.g.
						// bank 5000 at level 10 fails.
						if (bank > cost) {
							print ("PURCHASE");
							hit.transform.gameObject.GetComponent<upgradeslider> ().UP ();
							bank = bank - cost;
							// The float balance is truncated back to int when stored, and Save()
							// writes it out at once.
							PlayerPrefs.SetInt ("bank", (int)bank);
							PlayerPrefs.Save ();
						}
						shootable = false;
						StartCoroutine (reset ());
					}
				}
			}
			
			
			// Purchasing sets movement to 2, which stops this branch from matching again; that is
			// what prevents repeat sales, since this branch never touches shootable.
			if (hit.transform.tag == "move" && PlayerPrefs.GetInt ("movement") == 1) {
				
			
				cost = 1000000;
				tex2.text = "$1,000,000";
				
				if (Input.GetButton ("Fire1") || Input.GetAxis ("Fire1") > .1 || (Input.GetAxis ("Oculus_GearVR_RIndexTrigger") > .1)) {
					if (shootable == true) {
						bank = PlayerPrefs.GetInt ("bank");
						if (bank > cost) {
							bank -= cost;
							PlayerPrefs.SetInt ("bank", (int)bank);
							PlayerPrefs.Save ();
							PlayerPrefs.SetInt ("movement", 2);
							PlayerPrefs.Save ();
							// The hit object's own TextMesh is recoloured and relabelled to show
							// the unlock is owned.
							hit.transform.gameObject.GetComponent<TextMesh> ().color = Color.green;
							hit.transform.gameObject.GetComponent<TextMesh> ().text = "Movement Bought";
						
							
						}
						
					}
				}
			}
			
			
			// Same pattern as move, priced at 500,000 and keyed on the res flag.
			if ((hit.transform.tag == "resurrection") && (PlayerPrefs.GetInt ("res") == 1)) {
				
			
				cost = 500000;
				tex2.text = "$500,000";
				
				if (Input.GetButton ("Fire1") || Input.GetAxis ("Fire1") > .1 || (Input.GetAxis ("Oculus_GearVR_RIndexTrigger") > .1)) {
					if (shootable == true) {
						bank = PlayerPrefs.GetInt ("bank");
						if (bank > cost) {
							bank -= cost;
							PlayerPrefs.SetInt ("bank", (int)bank);
							PlayerPrefs.Save ();
							PlayerPrefs.SetInt ("res", 2);
							PlayerPrefs.Save ();
							hit.transform.gameObject.GetComponent<TextMesh> ().color = Color.green;
							hit.transform.gameObject.GetComponent<TextMesh> ().text = "Resurrection Bought";
							
							
						}
						
						
					}
				}
				
			}
			
			
			// UP2 signs use finer tables: levels 10 to 19 in steps of 1, and 1000 to 2400 in steps
			// of 100.
			if (hit.transform.tag == "UP2") {
					upg = hit.transform.gameObject.GetComponent<upgradeslider> ().gunup;
				current = hit.transform.gameObject.GetComponent<upgradeslider> ().current;
				
				// Logs before the table below runs, so the cost printed is still the previously
				// assigned value.
				print (current + hit.transform.name + cost);
				
				if (current == 10) {
					cost = 2000f;
				}
				
				if (current == 11) {
					cost = 5000f;
				}
				
				
				if (current == 12) {
					cost = 10000f;
				}
				
				
				if (current == 13) {
					cost = 20000f;
				}
				
				
				if (current == 14) {
					cost = 30000f;
				}
				
				
				if (current == 15) {
					cost = 40000f;
				}
				
				if (current == 16) {
					cost = 60000f;
				}
				
				if (current == 17) {
					cost = 80000f;
				}
				
				
				if (current == 18) {
					cost = 100000f;
				}
				
				
				if (current == 19) {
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
				
				// Both text meshes show only the price; UP2 signs get no descriptive label.
				tex.text = cost.ToString ("C0");
				
				tex2.text = cost.ToString ("C0");
				
				if (Input.GetButton ("Fire1") || Input.GetAxis ("Fire1") > .1 || (Input.GetAxis ("Oculus_GearVR_RIndexTrigger") > .1)) {
					if (shootable == true) {
						bank = PlayerPrefs.GetInt ("bank");
							// Levels 20 and 2500 sit one step past the ends of the two tables and
							// act as the caps. No current < 100 check applies here, and a capped
							// sign starts no cooldown.
							if (current != 2500 && current != 20) {
						
							if (bank > cost) {
								print ("PURCHASE2");
								hit.transform.gameObject.GetComponent<upgradeslider> ().UP ();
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
		/// Re-enables purchases one second after an attempt; each attempt starts its own coroutine.
		/// </summary>
		IEnumerator reset ()
		{
			yield return new WaitForSeconds (1);
			shootable = true;
		}
	}
