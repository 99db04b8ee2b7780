/*
 * Holds one upgrade's level for a shop sign. Start loads current from the PlayerPrefs key equal to
 * gunup and shows it on the slider, and UP() raises the stored value and refreshes both. The shop
 * scripts read gunup and current each frame to price the sign, and they call UP() after taking
 * payment. Weapon codes step by 10, health by 100, and reload by 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class upgradeslider : MonoBehaviour {

	public string gunup;
	/// <summary>
	/// Loaded in Start only for the fourteen recognised codes; any other gunup keeps its Inspector
	/// value.
	/// </summary>
	public float current;
	public Slider slid;
	private bool backup;
	
	// Use this for initialization
	void Start () {
	
		// A missing key makes GetInt return 0, so on a fresh save every recognised code starts at
		// level 0.
		if (gunup == "health") {
			
			current = PlayerPrefs.GetInt ("health");
			
			
		}
		
		if (gunup == "reload") {
			
			current = PlayerPrefs.GetInt ("reload");
			
			
		}
	
		if (gunup == "PIDA") {
			
			current = PlayerPrefs.GetInt ("PIDA");
			
			
		}
		
		if (gunup == "PIRF") {
			
			current = PlayerPrefs.GetInt ("PIRF");
			
			
		}
		
		if (gunup == "PIMC") {
			
			current = PlayerPrefs.GetInt ("PIMC");
			
			
		}
		
		if (gunup == "SHDA") {
			
			current = PlayerPrefs.GetInt ("SHDA");
			
			
		}
		
		if (gunup == "SHRF") {
			
			current = PlayerPrefs.GetInt ("SHRF");
			
			
		}
		
		if (gunup == "SHMC") {
			
			current = PlayerPrefs.GetInt ("SHMC");
			
			
		}
		
		if (gunup == "SMDA") {
			
			current = PlayerPrefs.GetInt ("SMDA");
			
			
		}
		
		if (gunup == "SMRF") {
			
			current = PlayerPrefs.GetInt ("SMRF");
			
			
		}
		
		if (gunup == "SMMC") {
			
			current = PlayerPrefs.GetInt ("SMMC");
			
			
		}
		
		if (gunup == "HMDA") {
			
			current = PlayerPrefs.GetInt ("HMDA");
			
			
		}
		
		if (gunup == "HMRF") {
			
			current = PlayerPrefs.GetInt ("HMRF");
			
			
		}
		
		if (gunup == "HMMC") {
			
			current = PlayerPrefs.GetInt ("HMMC");
			
			
		}

			// Runs after the lookups so the slider shows the stored level when the scene loads.
			slid.value = current;
		
	}
	
	/// <summary>
	/// Acts only while current is below 100. Each step is added to the value read back from
	/// PlayerPrefs, not to current, so the stored value wins if the two differ. For example, PIDA
	/// stored at 40 becomes 50, and current follows it.
	/// </summary>
	public void UP () {
		
		if (current < 100) {
		
			if (gunup == "PIDA") {
				
				int d = PlayerPrefs.GetInt ("PIDA");
				d = d + 10;
				PlayerPrefs.SetInt ("PIDA", d);
				current = d;
				PlayerPrefs.Save ();
				
			}
			
			if (gunup == "PIRF") {
				
				int d = PlayerPrefs.GetInt ("PIRF");
				d = d + 10;
				PlayerPrefs.SetInt ("PIRF", d);
				current = d;
				
				PlayerPrefs.Save ();
				
			}
			
			if (gunup == "PIMC") {
				
				int d = PlayerPrefs.GetInt ("PIMC");
				d = d + 10;
				PlayerPrefs.SetInt ("PIMC", d);
				current = d;
				PlayerPrefs.Save ();
				
			}
			
			
			if (gunup == "SHDA") {
				
				int d = PlayerPrefs.GetInt ("SHDA");
				d = d + 10;
				PlayerPrefs.SetInt ("SHDA", d);
				current = d;
				
				PlayerPrefs.Save ();
				
			}
			
			if (gunup == "SHRF") {
				
				int d = PlayerPrefs.GetInt ("SHRF");
				d = d + 10;
				PlayerPrefs.SetInt ("SHRF", d);
				current = d;
				
				PlayerPrefs.Save ();
				
			}
			
			if (gunup == "SHMC") {
				
				int d = PlayerPrefs.GetInt ("SHMC");
				d = d + 10;
				PlayerPrefs.SetInt ("SHMC", d);
				current = d;
				PlayerPrefs.Save ();
				
			}
			
			
			if (gunup == "SMDA") {
				
				int d = PlayerPrefs.GetInt ("SMDA");
				d = d + 10;
				PlayerPrefs.SetInt ("SMDA", d);
				current = d;
				
				PlayerPrefs.Save ();
				
			}
			
			if (gunup == "SMRF") {
				
				int d = PlayerPrefs.GetInt ("SMRF");
				d = d + 10;
				PlayerPrefs.SetInt ("SMRF", d);
				current = d;
				
				PlayerPrefs.Save ();
				
			}
			
			if (gunup == "SMMC") {
				
				int d = PlayerPrefs.GetInt ("SMMC");
				d = d + 10;
				PlayerPrefs.SetInt ("SMMC", d);
				current = d;
				PlayerPrefs.Save ();
				
			}
			
			
			if (gunup == "HMDA") {
				
				int d = PlayerPrefs.GetInt ("HMDA");
				d = d + 10;
				PlayerPrefs.SetInt ("HMDA", d);
				current = d;
				
				PlayerPrefs.Save ();
				
			}
			
			if (gunup == "HMRF") {
				
				int d = PlayerPrefs.GetInt ("HMRF");
				d = d + 10;
				PlayerPrefs.SetInt ("HMRF", d);
				current = d;
				
				PlayerPrefs.Save ();
				
			}
			
			if (gunup == "HMMC") {
				
				int d = PlayerPrefs.GetInt ("HMMC");
				d = d + 10;
				PlayerPrefs.SetInt ("HMMC", d);
				current = d;
				PlayerPrefs.Save ();
				
			}
			// Health steps by 100 per call, e.g. 0 becomes 100, after which the current < 100
			// guard stops further increments.
			if (gunup == "health") {
				
				int d = PlayerPrefs.GetInt ("health");
				d = d + 100;
				PlayerPrefs.SetInt ("health", d);
				current = d;
				PlayerPrefs.Save ();
				
			}
			
			if (gunup == "reload") {
				
				// Reload climbs by 1 only while the stored value is below 21, so it tops out at
				// 21.
				if (PlayerPrefs.GetInt ("reload") < 21) {
					
					int d = PlayerPrefs.GetInt ("reload");
					d = d + 1;
					PlayerPrefs.SetInt ("reload", d);
					current = d;
					PlayerPrefs.Save ();
					
				}
				
			}
			// Sits inside the guard, so a call at level 100 or above leaves the slider untouched.
			slid.value = current;
		
	}
}
}
