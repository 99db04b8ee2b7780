/*
 * Links one saved integer setting, chosen by gunup, to a slider. Start reads the stored value into
 * current and shows it on the slider. UP raises that stored value, saves it at once, and refreshes
 * the slider. Most keys go up by 10, health by 100, and reload by 2 only while it is below 31.
 */
using UnityEngine;
using UnityEngine.UI;

public class upgradesliderPP : MonoBehaviour {
	/// <summary>
	/// Must equal one of the keys exactly, since the comparison is case-sensitive; any other value
	/// matches no branch, so UP changes nothing and the slider just shows current.
	/// </summary>
	public string gunup;
	/// <summary>
	/// Holds the last value read or written; it is a float, but the stored settings are integers.
	/// </summary>
	public float current;
	public Slider slid;

	/// <summary>
	/// A key that was never saved reads as 0, because GetInt returns 0 when the key is missing, so
	/// a fresh slider starts at 0.
	/// </summary>
	void Start () {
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
		slid.value = current;
	}

	/// <summary>
	/// Each branch reads, adds, writes and saves the value, so every press stacks on the stored
	/// total rather than on current.
	/// </summary>
	public void UP(){
		if (gunup == "PIDA") {
			int a = PlayerPrefs.GetInt ("PIDA");
				a = a + 10;
			PlayerPrefs.SetInt ("PIDA", a);
			current = a;
			PlayerPrefs.Save ();
		}
		if (gunup == "PIRF") {
			int b = PlayerPrefs.GetInt ("PIRF");
				b = b + 10;
			PlayerPrefs.SetInt ("PIRF", b);
			current = b;
			PlayerPrefs.Save ();
		}
		if (gunup == "PIMC") {
			int c = PlayerPrefs.GetInt ("PIMC");
				c = c + 10;
			PlayerPrefs.SetInt ("PIMC", c);
			current = c;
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
			int e = PlayerPrefs.GetInt ("SHRF");
				e = e + 10;
			PlayerPrefs.SetInt ("SHRF", e);
			current = e;
			PlayerPrefs.Save ();
		}
		if (gunup == "SHMC") {
			int f = PlayerPrefs.GetInt ("SHMC");
				f = f + 10;
			PlayerPrefs.SetInt ("SHMC", f);
			current = f;
			PlayerPrefs.Save ();
		}

		if (gunup == "SMDA") {
			int g = PlayerPrefs.GetInt ("SMDA");
				g = g + 10;
			PlayerPrefs.SetInt ("SMDA", g);
			current = g;
			PlayerPrefs.Save ();
		}
		if (gunup == "SMRF") {
			int h = PlayerPrefs.GetInt ("SMRF");
				h = h + 10;
			PlayerPrefs.SetInt ("SMRF", h);
			current = h;
			PlayerPrefs.Save ();
		}
		if (gunup == "SMMC") {
			int i = PlayerPrefs.GetInt ("SMMC");
				i = i + 10;
			PlayerPrefs.SetInt ("SMMC", i);
			current = i;
			PlayerPrefs.Save ();
		}

		if (gunup == "HMDA") {
			int k = PlayerPrefs.GetInt ("HMDA");
				k = k + 10;
			PlayerPrefs.SetInt ("HMDA", k);
			current = k;
			PlayerPrefs.Save ();
		}
		if (gunup == "HMRF") {
			int l = PlayerPrefs.GetInt ("HMRF");
				l = l + 10;
			PlayerPrefs.SetInt ("HMRF", l);
			current = l;
			PlayerPrefs.Save ();
		}
		if (gunup == "HMMC") {
			int m = PlayerPrefs.GetInt ("HMMC");
				m = m + 10;
			PlayerPrefs.SetInt ("HMMC", m);
			current = m;
			PlayerPrefs.Save ();
		}


		if (gunup == "health") {
			int n = PlayerPrefs.GetInt ("health");
				n = n + 100;
			PlayerPrefs.SetInt ("health", n);
			current = n;
			PlayerPrefs.Save ();
		}
		// The cap is checked before adding. Starting from 0, reload goes 0, 2, … 30, then to 32,
		// and after that 32 < 31 fails, so no further press changes it.
		if (gunup == "reload" && PlayerPrefs.GetInt("reload") < 31) {
			int o = PlayerPrefs.GetInt ("reload");
			o = o + 2;
			PlayerPrefs.SetInt ("reload", o);
			current = o;
			PlayerPrefs.Save ();
		}
		// Runs even when no branch matched, which leaves the slider at the unchanged current.
		slid.value = current;
	}
}
