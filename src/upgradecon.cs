/*
 * Runs the upgrade shop by gaze. Each frame it casts a ray along camera1's forward direction and,
 * on a hit, moves the aim marker and reads the tag of the object hit. UP and UP2 targets carry an
 * upgradesliderPP whose current value picks a price from a fixed table. The move and resurrection
 * targets sell one-time unlocks stored as PlayerPrefs flags. A purchase needs the trigger held and
 * a saved bank strictly above the price; it then deducts the price and saves.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class upgradecon : MonoBehaviour {
    public GameObject camera1;
    public GameObject aim;
    string upg;
    public TextMesh tex;
    public TextMesh tex2;
    /// <summary>
    /// Cleared after each UP or UP2 trigger press, whether or not anything was bought, and restored
    /// by reset.
    /// </summary>
    bool shootable = true;
    /// <summary>
    /// Kept between frames, so a current value missing from a table leaves the last price in place.
    /// </summary>
    float current;
    float cost;
    float oldcost;
    /// <summary>
    /// Float copy of the saved int, re-read before each purchase so any change to the saved value
    /// is picked up.
    /// </summary>
    float bank;
    string gun;
    bool backup = false;
    // Use this for initialization
    void Start () {
        bank = PlayerPrefs.GetInt("bank");
    }
    
    // Update is called once per frame
    void Update () {
        RaycastHit hit;
        Vector3 rayDirection;
        rayDirection = camera1.transform.forward;
        Ray ray = new Ray(camera1.transform.position, rayDirection);
        if (Physics.Raycast(ray, out hit)){
            // The marker sits 0.5 units along the ray, not at the hit point.
            aim.transform.position = ray.GetPoint(.5f);
            if(hit.transform.tag == "UP")
            {
                upg = hit.transform.gameObject.GetComponent<upgradesliderPP>().gunup;
                current = hit.transform.gameObject.GetComponent<upgradesliderPP>().current;
                print(upg);
                // Price table keyed by current in steps of 10; for example, current 30 costs 20000
                // and 90 costs 150000.
                if (current == 10f)
                {
                    cost = 5000f;
                }
                if (current == 20f)
                {
                    cost = 10000f;
                }
                if (current == 30f)
                {
                    cost = 20000f;
                }
                if (current == 40f)
                {
                    cost = 30000f;
                }
                if (current == 50f)
                {
                    cost = 40000f;
                }
                if (current == 60f)
                {
                    cost = 60000f;
                }
                if (current == 70f)
                {
                    cost = 80000f;
                }
                if (current == 80f)
                {
                    cost = 100000f;
                }
                if (current == 90f)
                {
                    cost = 150000f;
                }
                // C0 formats as currency with no decimals in the current culture, so 20000 shows
                // as $20,000 under en-US.
                tex2.text = cost.ToString("C0");
                // The upg code picks the label; an unknown code leaves tex as it was.
                if (upg == "SHDA")
                {
                    tex.text = "Upgrade Shotgun Damage: " + cost.ToString("C0");
                }
                if (upg == "SHRF")
                {
                    tex.text = "Upgrade Shotgun Rate Of Fire: " + cost.ToString("C0");
                }
                if (upg == "SHMC")
                {
                    tex.text = "Upgrade Shotgun Magazine Capacity: " + cost.ToString("C0");
                }
                if (upg == "PIDA")
                {
                    tex.text = "Upgrade Pistol Damage: " + cost.ToString("C0");
                }
                if (upg == "PIRF")
                {
                    tex.text = "Upgrade Pistol Rate Of Fire: " + cost.ToString("C0");
                }
                if (upg == "PIMC")
                {
                    tex.text = "Upgrade Pistol Magazine Capacity: " + cost.ToString("C0");
                }
                if (upg == "SMDA")
                {
                    tex.text = "Upgrade SMG Damage: " + cost.ToString("C0");
                }
                if (upg == "SMRF")
                {
                    tex.text = "Upgrade SMG Rate Of Fire: " + cost.ToString("C0");
                }
                if (upg == "SMMC")
                {
                    tex.text = "Upgrade SMG Magazine Capacity: " + cost.ToString("C0");
                }
                if (upg == "HMDA")
                {
                    tex.text = "Upgrade HMG Damage: " + cost.ToString("C0");
                }
                if (upg == "HMRF")
                {
                    tex.text = "Upgrade HMG Rate Of Fire: " + cost.ToString("C0");
                }
                if (upg == "HMMC")
                {
                    tex.text = "Upgrade HMG Magazine Capacity: " + cost.ToString("C0");
                }
                // Requires current below 100; on success the slider's UP method is called.
                if (OVRInput.Get(OVRInput.Button.PrimaryIndexTrigger) && shootable == true && current < 100)
                {
                    bank = PlayerPrefs.GetInt("bank");
                    // Strict greater-than: a bank equal to the price is refused, so 20000 in the
                    // bank cannot buy a 20000 step.
                    if (bank > cost)
                    {
                        print("PURCHASE");
                        hit.transform.gameObject.GetComponent<upgradesliderPP>().UP();
                        bank = bank - cost;
                        // The bank is stored as an int, so the float result is truncated when
                        // saved.
                        PlayerPrefs.SetInt("bank", (int)bank);
                        PlayerPrefs.Save();
                    }
                    // The lockout applies even when the purchase was refused.
                    shootable = false;
                    StartCoroutine(reset());
                }
            }
            // Shown only while "movement" equals 1; buying sets it to 2, which hides the offer.
            if(hit.transform.tag == "move" && PlayerPrefs.GetInt("movement") == 1)
            {
                cost = 1000000;
                tex2.text = "$1,000,000";
                // No lockout here: after a buy the flag becomes 2, so the outer test fails on the
                // next frame, while a refused try repeats each frame the trigger is held.
                if (OVRInput.Get(OVRInput.Button.PrimaryIndexTrigger) && shootable == true)
                {
                    bank = PlayerPrefs.GetInt("bank");
                    if (bank > cost)
                    {
                        bank = bank - cost;
                        PlayerPrefs.SetInt("bank", (int)bank);
                        PlayerPrefs.SetInt("movement", 2);
                        PlayerPrefs.Save();
                        hit.transform.gameObject.GetComponent<TextMesh>().color = Color.green;
                        hit.transform.gameObject.GetComponent<TextMesh>().text = "Movement Bought";
                    }
                }
            }
            // Same one-time pattern as movement, with the res flag and a 500000 price.
            if (hit.transform.tag == "resurrection" && PlayerPrefs.GetInt("res") == 1) {
                cost = 500000;
                tex2.text = "$500,000";
                if (OVRInput.Get(OVRInput.Button.PrimaryIndexTrigger) && shootable == true)
                {
                    bank = PlayerPrefs.GetInt("bank");
                    if (bank > cost)
                    {
                        bank = bank - cost;
                        PlayerPrefs.SetInt("bank", (int)bank);
                        PlayerPrefs.SetInt("res", 2);
                        PlayerPrefs.Save();
                        hit.transform.gameObject.GetComponent<TextMesh>().color = Color.green;
                        hit.transform.gameObject.GetComponent<TextMesh>().text = "Resurrection Bought";
                    }
                }
            }
            // UP2 sliders use two tables: 10 to 28 in steps of 2, and 1000 to 2400 in steps of
            // 100. For example, current 16 costs 20000 and 1600 costs 50000.
            if (hit.transform.tag == "UP2")
            {
                upg = hit.transform.gameObject.GetComponent<upgradesliderPP>().gunup;
                current = hit.transform.gameObject.GetComponent<upgradesliderPP>().current;

                // The logged cost is still the previous price, since it prints before the table
                // runs.
                print(current + hit.transform.name + cost);
                if (current == 10f)
                {
                    cost = 2000f;
                }
                if (current == 12f)
                {
                    cost = 5000f;
                }
                if (current == 14f)
                {
                    cost = 10000f;
                }
                if (current == 16f)
                {
                    cost = 20000f;
                }
                if (current == 18f)
                {
                    cost = 30000f;
                }
                if (current == 20f)
                {
                    cost = 40000f;
                }
                if (current == 22f)
                {
                    cost = 60000f;
                }
                if (current == 24f)
                {
                    cost = 80000f;
                }
                if (current == 26f)
                {
                    cost = 100000f;
                }
                if (current == 28f)
                {
                    cost = 150000f;
                }
                if (current == 1000f)
                {
                    cost = 2000f;
                }
                if (current == 1100f)
                {
                    cost = 5000f;
                }
                if (current == 1200f)
                {
                    cost = 10000f;
                }
                if (current == 1300f)
                {
                    cost = 20000f;
                }
                if (current == 1400f)
                {
                    cost = 30000f;
                }
                if (current == 1500f)
                {
                    cost = 40000f;
                }
                if (current == 1600f)
                {
                    cost = 50000f;
                }
                if (current == 1700f)
                {
                    cost = 60000f;
                }
                if (current == 1800f)
                {
                    cost = 70000f;
                }
                if (current == 1900f)
                {
                    cost = 80000f;
                }
                if (current == 2000f)
                {
                    cost = 90000f;
                }
                if (current == 2100f)
                {
                    cost = 100000f;
                }
                if (current == 2200f)
                {
                    cost = 110000f;
                }
                if (current == 2300f)
                {
                    cost = 120000f;
                }
                if (current == 2400f)
                {
                    cost = 150000f;
                }
                // UP2 shows only the price in both texts, with no label.
                tex.text = cost.ToString("C0");
                tex2.text = cost.ToString("C0");
                if (OVRInput.Get(OVRInput.Button.PrimaryIndexTrigger) && shootable == true)
                {
                    bank = PlayerPrefs.GetInt("bank");
                    // 30 and 2500 are the steps after each table's last price; they accept no
                    // purchase and skip the lockout.
                    if (current != 2500f && current != 30f)
                    {
                        print("cost: " + cost + "bank " + bank);
                        if (bank > cost)
                        {
                            print("PURCHASE2");
                            hit.transform.gameObject.GetComponent<upgradesliderPP>().UP();
                            bank = bank - cost;
                            PlayerPrefs.SetInt("bank", (int)bank);
                            PlayerPrefs.Save();
                        }
                        shootable = false;
                        StartCoroutine(reset());
                    }
                }
            }
        }
    }
    /// <summary>
    /// One second after a press, allows the next UP or UP2 purchase, so holding the trigger buys at
    /// most one step per second.
    /// </summary>
    IEnumerator reset()
    {
        yield return new WaitForSeconds(1.0f);
        shootable = true;
    }
}
