/*
 * Sells four one-time upgrades from a sign whose upgrade string names the item, paying from the
 * "total" PlayerPrefs entry rather than "bank". A call to Damage checks that code's price, and on
 * a sale deducts it, sets a pref of the same name to 1, and adds a black check mark to the sign.
 * It then disables the sign's BoxCollider, so physics raycasts stop hitting it, and calls banky()
 * on banksy's bank component.
 */
using UnityEngine;
using UnityEngine.UI;

public class upgrades : MonoBehaviour 
{
	int totalmoney;
	public string upgrade;

	public GameObject banksy;
	// Use this for initialization
	void Start () 
	{
	}

	public void Damage (float damage)
	{
		// Read at each purchase, so a buy at another sign is seen here.
		totalmoney = PlayerPrefs.GetInt("total");
		// Prices are DT and FR 5000, MC 2500, and RE 10000. Each needs strictly more than the
		// price, so exactly 5000 cannot buy DT.
		if (upgrade == "DT") 
		{
			if(totalmoney > 5000)
			{
				totalmoney = totalmoney-5000;
				PlayerPrefs.SetInt("total", totalmoney);
				PlayerPrefs.SetInt("DT", 1);
				PlayerPrefs.Save();
				this.GetComponent<TextMesh>().text += "✓";
				this.GetComponent<TextMesh>().color = Color.black;
				this.GetComponent<BoxCollider>().enabled = false;
				banksy.GetComponent<bank>().banky();
			}
		}
		
		if(upgrade == "FR") 
		{
			if(totalmoney > 5000)
			{
				totalmoney = totalmoney-5000;
				PlayerPrefs.SetInt("total", totalmoney);
				PlayerPrefs.SetInt("FR", 1);
				PlayerPrefs.Save();
				this.GetComponent<TextMesh>().text += "✓";
				this.GetComponent<TextMesh>().color = Color.black;
				this.GetComponent<BoxCollider>().enabled = false;
				banksy.GetComponent<bank>().banky();
			}
		}
		
		if(upgrade == "MC") 
		{
			if(totalmoney > 2500)
			{
				totalmoney = totalmoney-2500;
				PlayerPrefs.SetInt("total", totalmoney);
				PlayerPrefs.SetInt("MC", 1);
				PlayerPrefs.Save();
				this.GetComponent<TextMesh>().text += "✓";
				this.GetComponent<TextMesh>().color = Color.black;
				this.GetComponent<BoxCollider>().enabled = false;
				banksy.GetComponent<bank>().banky();
			}
		}
		
		if(upgrade == "RE") 
		{
			if(totalmoney > 10000)
			{
				totalmoney = totalmoney-10000;
				PlayerPrefs.SetInt("total", totalmoney);
				PlayerPrefs.SetInt("RE", 1);
				PlayerPrefs.Save();
				this.GetComponent<TextMesh>().text += "✓";
				this.GetComponent<TextMesh>().color = Color.black;
				this.GetComponent<BoxCollider>().enabled = false;
				banksy.GetComponent<bank>().banky();
			}
		}
	}
}
