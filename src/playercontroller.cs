/*
 * Tracks the player's hit points and what happens when they run out, along with a few menu and
 * leaderboard hooks. Health starts from PlayerPrefs in Start, regenerates each frame in Update up
 * to that starting value, and drops through Damage, which fades a pain-flash image and calls die
 * at zero or below. die either spends a one-time resurrection that damages every object tagged
 * "zombie2" and restores full health, or shows the death menu and reports the kill count to the
 * "Platform" object. upgradescount sets the up flag that lets Update leave for "menuv2" when fire
 * is pressed, and loads "controller" when its countdown ends.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Oculus.Platform;
using Oculus.Platform.Models;

public class playercontroller : MonoBehaviour
{
    public float jumpHeight = 2.0f;
    public float jumpinterval = 1.5f;
    private float nextjump = 1.2f;

    public Collider player;

    //Living
    public float hitpoints = 1000.0f;
    public float regen = 100.0f;
    /// <summary>
    /// Set in Start from the same PlayerPrefs key as hitpoints; regeneration stops once it is
    /// reached and a resurrection refills to it.
    /// </summary>
    private float maxhitpoints;
    public Text healthtext;
    public Text deadtext;
    public GameObject MM;
    public GameObject GUI;
    public TextMesh moneytext;
    public Text text2;
    public AudioClip[] hurtsounds;
    public RawImage painflashtexture;
    private float alpha;

    //Gravity
    public float gravity = 20.0f;

    //Looking
    public Transform recoilCamera;
    public Transform mycamera;
    private Transform reference;
    public float rotatespeed = 4.0f;
    private bool up;

    //Move forward
    private float speed;
    public float normalspeed = 4.0f;
    public float runspeed = 8.0f;
    public float crouchspeed = 1.0f;
    public float crouchHeight = 1.0f;
    public float normalHeight = 2.0f;
    public float camerahighposition = 1.75f;
    public float cameralowposition = 0.9f;
    public float dampTime = 2.0f;
    public float smoothSpeed = 2.0f;

    public GameObject resurrection;
    public GameObject explosion;
    /// <summary>
    /// True only when PlayerPrefs "res" equals 2; die clears it after use, so the resurrection
    /// happens at most once per scene.
    /// </summary>
    private bool res;



    private bool crouching;
    private float cameranewpositionY;
    private Vector3 cameranewposition;
    private float cameranextposition;
    private Vector3 forward = Vector3.forward;
    /// <summary>
    /// die acts only while this is 0 and increments it after showing the death menu, so the menu
    /// and the platform report happen once.
    /// </summary>
    private int xx;
    /// <summary>
    /// Seconds remaining in the upgradescount countdown; it is shown in the bank text and
    /// decremented once per second.
    /// </summary>
    public int yy;
    public TextMesh bank;
    private float moveAmount;
    private Vector3 right;
    private float movespeed;
    private Vector3 moveDirection = Vector3.zero;


    //Climb
    public Vector3 localvelocity;
    public bool climbladder;
    public Quaternion ladderRotation;
    public Vector3 ladderposition;
    public Vector3 ladderforward;
    public Vector3 climbdirection;
    public float climbspeed = 2.0f;
    public bool canclimb = true;

    //Kills
    public int zombies;
    private int zombiesold;

	//Run
    public bool running;
	public AudioSource myAudioSource;
    public Transform playermesh;

    //Animate
    public Vector3 playermeshNormalPosition;
    public Vector3 playermeshForwardPosition;
    public Transform playerskinnedmesh;
    public bool hideselectedweapon;
    public Vector3 targetVelocity;

    //Falldamage
    public float falldamage;
    private float airTime;
    private bool prevGrounded;

    //Dead
    public Transform Deadplayer;

    private float ver;
    private float hor;
    public LayerMask mask;



    private bool touch;
    public Text debugtext;
    private int r;
    private int l;
    private int t;
    private bool backup;
    private Vector3 addVector = Vector3.zero;




    //Bot
    public GameObject oldcam;
    public bool canrun = true;
    public GameObject newcam;
    public GameObject MMOLD;
    public GameObject MMNEW;
    public Text dtexnew;
    public Text dtextold;
    private Vector3 targetDirection = Vector3.zero;
    private bool canrun2 = true;

    public float falltreshold = 2.0f;
	// Use this for initialization
     void Awake()
    {
        reference = new GameObject().transform;
        backup = false;
    }

    //FIRST TIME DAMAGE
    IEnumerator fivesec()
    {
            // Finds "damtex" again on each pass and hides it with a zero-length fade, first at
            // start and again after five seconds.
            painflashtexture = GameObject.Find("damtex").GetComponent<RawImage>();
            painflashtexture.CrossFadeAlpha(0f, 0.0f, true);
            yield return new WaitForSeconds(5);
            painflashtexture = GameObject.Find("damtex").GetComponent<RawImage>();
            painflashtexture.CrossFadeAlpha(0f, 0.0f, true);
    }

    void Start()
    {
        StartCoroutine("fivesec");
        backup = true;
        // GetInt returns 0 for a missing key, so with no saved value both are 0, regeneration
        // never runs and any hit triggers die.
        hitpoints = UnityEngine.PlayerPrefs.GetInt("health");
        maxhitpoints = UnityEngine.PlayerPrefs.GetInt("health");
        zombiesold = zombies;
        // A saved "movement" value of 2 raises movescript's speed to 8.
        if (UnityEngine.PlayerPrefs.GetInt("movement") == 2)
        {
            GetComponent<movescript>().speed = 8.0f;
        }
        if (UnityEngine.PlayerPrefs.GetInt("res") == 2)
        {
            res = true;
        }

        speed = normalspeed;
        painflashtexture.CrossFadeAlpha(0f, 0.0f, true);

        cameranextposition = camerahighposition;

        playerrotate pr = GetComponent<playerrotate>();
        weaponselector ws = GetComponent<weaponselector>();
		checkEntitlement ();

    }


	void checkEntitlement ()
	{
	}

    void getEntitlementCallback(Message msg)
    {
        if (!msg.IsError)
        {

        }
    }


     void Update()
    {
        ver = GearVRInput.GetAxisX;

        // Adds regen per second scaled by frame time, e.g. 100 × 0.02 s adds 2 per frame; the
        // check comes before the add, so one frame can overshoot the maximum, e.g. 999 becomes
        // 1001.
        if (hitpoints < maxhitpoints)
        {
            hitpoints = hitpoints + regen*Time.deltaTime;
        }

        // up is set only by upgradescount, so leaving for "menuv2" with Fire1 (button or axis
        // above 0.1) is possible only during that countdown.
        if (up)
        {
            if (Input.GetButton("Fire1") || Input.GetAxis("Fire1") > 0.1f)
            {
                SceneManager.LoadScene("menuv2", LoadSceneMode.Single);
            }
        }
		// zombiesold is assigned only in Start, so this call is made on every frame while the
		// count differs from its starting value.
		if (zombiesold!=zombies) {
			GameObject.Find("Platform").GetComponent<platformscript>().wa ("test10", zombies.ToString());
		}

    }

    public void die()
    {

        // The death menu and text follow whichever camera is active; if both are active, the old
        // camera's objects win because they are checked second.
        if (newcam.activeSelf)
        {
            MM = MMNEW;
            deadtext = dtexnew;
        }
        if (oldcam.activeSelf)
        {
            MM = MMOLD;
            deadtext = dtextold;
        }
        if (xx == 0)
        {
            if (res)
            {
                explosion.SetActive(true);
                resurrection.SetActive(true);
                // Each matching component on an object is damaged: 1000 for ZombieControl1, Girl
                // and Tall, 5000 for bosscript.
                GameObject[] zomb = GameObject.FindGameObjectsWithTag("zombie2");
                for (int i = 0; i < zomb.Length; i++)
                {
                    if (zomb[i].GetComponent<ZombieControl1>() != null)
                    {
                        print(zomb[i].GetComponent<ZombieControl1>());
                        zomb[i].GetComponent<ZombieControl1>().Damage(1000.0f);
                    }
                    if (zomb[i].GetComponent<bosscript>() != null)
                    {
                        print(zomb[i].GetComponent<bosscript>());
                        zomb[i].GetComponent<bosscript>().Damage(5000.0f);
                    }
                    if (zomb[i].GetComponent<Girl>() != null)
                    {
                        print(zomb[i].GetComponent<Girl>());
                        zomb[i].GetComponent<Girl>().Damage(1000.0f);
                    }
                    if (zomb[i].GetComponent<Tall>() != null)
                    {
                        zomb[i].GetComponent<Tall>().Damage(1000.0f);
                    }
                }
                hitpoints = maxhitpoints;
                res = false;
            }
            else
            {
                // Shows this session's kill count beside the saved "bank" value.
                deadtext.text = zombies + " Zombies Killed          BANK: $" + PlayerPrefs.GetInt("bank");
                print("DIEEEEEE");
                MM.SetActive(true);
                // Parenting the menu to the player keeps it moving with the player after death.
                MM.transform.parent = transform;

                if (GameObject.Find("weaponroot") != null)
                {
                    GameObject.Find("weaponroot").SetActive(false);
                }
				GameObject.Find ("Platform").GetComponent<platformscript> ().dead (zombies);
                xx++;
            }
        }
    }

    IEnumerator upgradescount()
    {
        // With yy = 3 the text shows 3, 2 and 1, one second each, and then the scene loads; if yy
        // starts at 0 or below, the scene loads at once and up is never set.
        while (yy > 0)
        {
            up = true;
            bank.text = "bank: " + PlayerPrefs.GetInt("total") + "\n Shoot here to go to upgrades " + yy;
            yield return new WaitForSeconds(1);
            yy--;
        }
        SceneManager.LoadScene("controller", LoadSceneMode.Single);
    }

    //OCULUS
    void LB()
    {
        // The count goes in as a string and is converted back to an int in writeLeaderboardEntry
        // before it is sent.
        writeLeaderboardEntry("kills", zombies.ToString());
		text2.text = "LB";
    }

    void writeLeaderboardEntry(string leaderboardName, string value)
    {
		byte[] extraData = { 84, 101, 115, 116 };


		// The write completes asynchronously; leaderboardWriteCallback receives the result and
		// reports it in text2.
		Leaderboards.WriteEntry(leaderboardName, Convert.ToInt32(value), extraData, false).OnComplete(leaderboardWriteCallback);
               

    }

    void leaderboardWriteCallback(Message msg)
    {
        if (!msg.IsError)
        {
            text2.text = "Leaderboard entry write success.";
            // The successful reply carries a bool: true means the stored score changed, false
            // means it was kept.
            Message<bool> boolMsg = (Message<bool>)msg;
            if (boolMsg.Data == true)
            {
                text2.text = "Score updated.";
            }
            else
            {
                text2.text = "Score NOT updated.";
            }

        }
        else
        {
            // This text is replaced at once by the error message below, so only the error text
            // stays visible.
            text2.text = "Received leaderboard write error";
            // GetError returns strongly typed Oculus.Platform.Models.Error object. 
            Error err = msg.GetError();
            text2.text = "Error: " + err.Message;
        }
    }
    /// <summary>
    /// The hit is subtracted first; the flash and the death check use the hitpoints it leaves.
    /// </summary>
    void Damage(float damage)
    {
        print("DAMAGE " + damage);
        hitpoints = hitpoints - damage;
        // The scale is a fixed 1000 rather than maxhitpoints: at 250 hit points x is 0.25, so the
        // flash fades to alpha 0.75 over half a second.
        float x = hitpoints/1000.0f;
		painflashtexture.CrossFadeAlpha((1-x),0.5f,false);
        if (hitpoints <= 0.0f)
        {
            die();
        }
        // die has already run by this point, so a hit that leaves exactly 0 still plays a hurt
        // sound.
        if (!myAudioSource.isPlaying && hitpoints >= 0.0f)
		{

			// The int overload excludes its upper bound, so slot 0 is never picked here.
			int counter = UnityEngine.Random.Range(1, hurtsounds.Length);
			myAudioSource.clip = hurtsounds [counter];
			myAudioSource.pitch = 0.9f + 0.1f * UnityEngine.Random.value;
			myAudioSource.Play();
            // Swapping the clip just played into slot 0 keeps it out of the next pick, so the same
            // hurt sound is never played twice in a row.
            hurtsounds[counter] = hurtsounds[0];
            hurtsounds[0] = myAudioSource.clip;
        }
    }
		
}
