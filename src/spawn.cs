/*
 * Runs the wave-based zombie game loop. Start banks the opening money, reads the saved best level
 * and launches the first wave. CheckLevelUp then polls once a second; when it has found no object
 * tagged zombie2 on three checks, it raises level and the difficulty fields and calls nextlevel.
 * nextlevel saves the best level and restarts the loadlevel coroutine. loadlevel runs one spawn
 * pass per second, choosing prefabs and spawn points from the level and a random roll, until numz
 * reaches zombnum. Because numz is never reset, a wave that runs to its end leaves the next one
 * five passes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class spawn : MonoBehaviour {
    public GameObject zombie;
    public GameObject tallzombie;
    public GameObject zombie2;
    public GameObject zombie3;
    public GameObject nuktext;
    public GameObject zombie4;
    public GameObject VRcam;
    public GameObject pistol;
    public GameObject MGun;
    public GameObject smg;
    public GameObject shotty;
    public GameObject nukk;
    public AudioSource levelup;
    public AudioSource background;
    public GameObject akimbo;

    public int FPS = 0;
    public int newFPS;

    private Vector3 explosionPos;
    private GameObject door2;
    /// <summary>
    /// x1 is 1 until the first pass above level 4, which spawns one extra zombie3 and sets it to 2.
    /// </summary>
    int x1;
    int count;
    /// <summary>
    /// Running total of passes for all waves so far, compared against numz; it starts at 4 and
    /// grows by 5 per level.
    /// </summary>
    int zombnum = 4;
    /// <summary>
    /// Counts passes across every wave and is never reset; level 3 jumps it straight to zombnum.
    /// </summary>
    int numz;
    public Text text1;
    public int money = 100;
    public int level;
    int oldmoney;
    public Text moneytext;
    public GameObject mtext;
    public GameObject countdown;
    public int zomhealth = 0;
    public float zomspeed = 0;
    public int hitpoints = 22;
    /// <summary>
    /// Grows by 100 per pass above level 3 and by another 50 per pass above level 6, unless a roll
    /// below 5 sets it to 300.
    /// </summary>
    public int bosshitpoints;
    /// <summary>
    /// Counts checks that found no zombie2-tagged object; it is not cleared when zombies reappear,
    /// only after a level-up.
    /// </summary>
    float t3;
    bool uu;
    /// <summary>
    /// pp lets level 1 reset the weapon and money on its first pass only.
    /// </summary>
    bool pp;
    private float tutorialtimer = 3f;
    [HideInInspector]
    public int score;
    public int highScore;
    private string highScoreKey = "HighScore";
    bool alwaystrue;
    int nuktime;
    Animation sg;

    void Awake()
    {
        alwaystrue = true;
        // Caps rendering at 60 frames a second; FPS and newFPS only mirror that value here.
        FPS = 60; newFPS = 60; Application.targetFrameRate = 60;
    }

    void Start()
    {
        oldmoney = money;
        // The saved bank gains the opening money every time this scene starts; the upgrade shop
        // spends from the same key.
        int bank = PlayerPrefs.GetInt("bank");
        bank += money;
        PlayerPrefs.SetInt("bank", bank);
        PlayerPrefs.Save();
        door2 = GameObject.Find("Door2");
        // Blast origin for the door, 3 units left of and 2 below Door2, which must be in the scene
        // when Start runs.
        explosionPos = new Vector3(door2.transform.position.x - 3, door2.transform.position.y - 2, door2.transform.position.z);
        // highScore is read here; nextlevel saves the current level under the same key only above it.
        highScore = PlayerPrefs.GetInt(highScoreKey, 0);
        x1 = 1;
        // money is set back to 100 after being banked, so play opens with 100 whatever the
        // inspector held.
        money = 100;
        hitpoints = 22;
        pistol.active = false;
        uu = true;
        pp = true;

        // Level starts at 0 here; the first wave runs with level 0, so none of the level branches
        // in loadlevel match and its passes spawn nothing until level 1 takes over.
        nextlevel();
        StartCoroutine(CheckLevelUp());
    }

    IEnumerator CheckLevelUp()
    {
        // Once a second, refreshes the money display, unlocks weapons by money and decides when a
        // level is cleared.
        while (alwaystrue)
        {
            mtext.GetComponent<TextMesh>().text = money.ToString("C0");
            // These thresholds only enable weapons; nothing here turns them off again if money
            // falls.
            if (money > 2000)
            {
                smg.active = true;
            }
            if (money > 5000)
            {
                shotty.active = true;
            }
            // FindGameObjectWithTag returns null when no active object has the tag, so a level-up
            // needs three such empty checks, at least three seconds.
            if (GameObject.FindGameObjectWithTag("zombie2") == null)
            {
                t3++;
                if (t3 > 2)
                {
                    levelup.Play();
                    level++;
                    text1.text = level.ToString();
                    zombnum = zombnum + 5;
                    zomhealth = zomhealth + 50;
                    zomspeed = 1.2f;
                    // Example: reaching level 3 sets hitpoints to 93, while zomhealth has grown by
                    // 50 for each level reached.
                    hitpoints = 31 * level;
                    nextlevel();
                    t3 = 0;
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Saves the higher of the level and the stored high score, then starts spawning.
    /// </summary>
    public void nextlevel()
    {
        PlayerPrefs.SetInt(highScoreKey, Mathf.Max(level, highScore));
        PlayerPrefs.Save();

        // One wave loop at a time: a level that starts mid-wave takes over from the last one.
        StopCoroutine("loadlevel");
        StartCoroutine("loadlevel");
    }

    IEnumerator loadlevel()
    {
        // Each pass runs every block whose level test matches, so higher levels stack spawns from
        // several blocks in one pass, then waits one second.
        while (numz < zombnum)
        {
            numz++;
            // The int overload excludes the upper bound, so randy is 1 to 30.
            int randy = Random.Range(1, 31);
            count = 0;
            if (level == 1)
            {
                // Runs on every level-1 pass, holding the player's zombie count at 0 for that
                // wave.
                GameObject.FindGameObjectWithTag("Player").GetComponent<playercontroller>().zombies = 0;
                if (pp == true)
                {
                    GameObject.Find("playerController").GetComponent<weaponselector>().currentWeapon = 1;
                    money = 100;
                    pp = false;
                }
            }
            if (level == 1 || level == 2)
            {
                background.Play();
                // Example: randy 1 to 28 spawns zombie2 and 29 or 30 spawns zombie4, both at x 39
                // to 45, z 0 to 34.
                if (randy <= 28)
                {
                    print("OG");
                    Instantiate(zombie2, new Vector3(Random.Range(39, 46), 0, Random.Range(0, 35)), new Quaternion(0, 0, 0, 0));
                }
                if (randy > 28)
                {
                    Instantiate(zombie4, new Vector3(Random.Range(39, 46), 0, Random.Range(0, 35)), new Quaternion(0, 0, 0, 0));

                }
            }
            if (level == 2)
            {
                akimbo.active = true;
                // Called on every level-2 pass, not once.
                GameObject.Find("hammer10").GetComponent<hammer1>().hidewood();
            }
            if (level == 3)
            {
                Instantiate(zombie3, new Vector3(12.3f, 0, -13), new Quaternion(0, 0, 0, 0));
                // Forcing numz to zombnum ends level 3 after a single pass with one zombie3.
                numz = zombnum;
                GameObject.Find("DoorE").GetComponent<doorE>().explode();
            }
            if (level > 3)
            {
                bosshitpoints = bosshitpoints + 100;
                // Buckets for randy: 1 to 9 spawn two enemies, 11 to 14 and 16 to 19 spawn
                // tallzombie in two areas, and 21 to 24 and 26 to 30 spawn zombie4; 10, 15, 20 and
                // 25 spawn nothing from this block.
                if (randy < 10)
                {
                    Instantiate(zombie, new Vector3(Random.Range(33, -10), 0, Random.Range(-33, -12)), new Quaternion(0, 0, 0, 0));
                    Instantiate(zombie2, new Vector3(Random.Range(39, 46), 0, Random.Range(0, 35)), new Quaternion(0, 0, 0, 0));
                }
                if (randy > 10 && randy < 15)
                {
                    Instantiate(tallzombie, new Vector3(Random.Range(33, -10), 0, Random.Range(-33, -12)), new Quaternion(0, 0, 0, 0));
                }
                if (randy > 15 && randy < 20)
                {
                    Instantiate(tallzombie, new Vector3(Random.Range(39, 46), 0, Random.Range(0, 35)), new Quaternion(0, 0, 0, 0));
                }
                if (randy > 20 && randy < 25)
                {
                    Instantiate(zombie4, new Vector3(Random.Range(39, 46), 0, Random.Range(0, 35)), new Quaternion(0, 0, 0, 0));
                }
                if (randy > 25)
                {
                    Instantiate(zombie4, new Vector3(Random.Range(39, 46), 0, Random.Range(0, 35)), new Quaternion(0, 0, 0, 0));
                }
                // Sends Damage with 700 to hammer10 and its parents on every pass above level 3; a
                // missing receiver is not an error.
                GameObject.Find("hammer10").transform.SendMessageUpwards("Damage", 700f, SendMessageOptions.DontRequireReceiver);
            }
            if (level > 4)
            {
                // Destroy waits 2 seconds while passes run 1 second apart, so the next pass still
                // finds door2 and pushes it again before Unity's null check fails.
                if (door2 != null)
                {
                    door2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    door2.GetComponent<Rigidbody>().AddExplosionForce(100, explosionPos, 10, -5, ForceMode.Impulse);
                    Destroy(door2, 2);
                }
                if (randy > 15)
                {
                    Instantiate(zombie4, new Vector3(-28, 1, Random.Range(-6, 3)), new Quaternion(0, 0, 0, 0));
                }
                else
                {
                    Instantiate(tallzombie, new Vector3(-28, 1, Random.Range(-6, 3)), new Quaternion(0, 0, 0, 0));
                }
                MGun.active = true;
                if (x1 == 1)
                {
                    print("x1 == " + x1);
                    Instantiate(zombie3, new Vector3(-28, 1, Random.Range(-6, 2)), new Quaternion(0, 0, 0, 0));
                }
                x1 = 2;
            }
            // uu makes the 500 bonus, the nuke text and the zombie3 of level 6 come on its first
            // pass only.
            if (level == 6 && uu == true)
            {
                uu = false;
                nuktext.SetActive(true);
                StartCoroutine(nukeytext());
                nukk.active = true;
                money = money + 500;
                Instantiate(zombie3, new Vector3(12.3f, 0, -13), new Quaternion(0, 0, 0, 0));
            }
            if (level > 6)
            {
                bosshitpoints = bosshitpoints + 50;
                // A float taken from the int overload, so roll is a whole number from 1 to 30 and
                // the equality test with 9 can match.
                float roll = Random.Range(1, 31);
                print("RANDY " + roll);
                if (roll == 9)
                {
                    nukk.SetActive(true);
                }
                if (roll < 10)
                {
                    Instantiate(zombie3, new Vector3(-28, 1, Random.Range(-6, 2)), new Quaternion(0, 0, 0, 0));
                    Instantiate(zombie2, new Vector3(Random.Range(39, 46), 0, Random.Range(0, 35)), new Quaternion(0, 0, 0, 0));
                }
                // A roll of 1 to 4 overrides both increments with 300; for example, roll 3 ends
                // the pass at 300 whatever the field held.
                if (roll < 5)
                {
                    bosshitpoints = 300;
                }
                if (roll > 10 && roll < 20)
                {
                    Instantiate(zombie3, new Vector3(-28, 1, Random.Range(-6, 2)), new Quaternion(0, 0, 0, 0));
                }
            }
            if (level > 8)
            {
                // randy 16 to 19 spawns three enemies here, on top of the spawns from the level 3
                // and level 4 blocks.
                if (randy > 10 && randy < 15)
                {
                    Instantiate(tallzombie, new Vector3(Random.Range(33, -10), 0, Random.Range(-33, -12)), new Quaternion(0, 0, 0, 0));
                }
                if (randy > 15 && randy < 20)
                {
                    Instantiate(tallzombie, new Vector3(-28, 1, Random.Range(-6, 2)), new Quaternion(0, 0, 0, 0));
                }
                if (randy > 15 && randy < 20)
                {
                    Instantiate(zombie4, new Vector3(Random.Range(39, 46), 0, Random.Range(0, 35)), new Quaternion(0, 0, 0, 0));
                }
                if (randy > 15 && randy < 20)
                {
                    Instantiate(zombie4, new Vector3(-28, 1, Random.Range(-6, 2)), new Quaternion(0, 0, 0, 0));
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }
    IEnumerator nukeytext()
    {
        // nuktime is never reset, so the text hides after three one-second waits; level 6 starts
        // this only once.
        while (nuktime < 3)
        {
            nuktime++;
            yield return new WaitForSeconds(1);
        }
        nuktext.SetActive(false);
    }
}
