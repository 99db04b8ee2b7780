/*
 * Drives the tutorial as a chain of steps checked in Update. A three-second countdown runs first;
 * once it passes zero, the Tutorial object is removed and Damage is accepted. Shooting this object
 * hides the first prompt and activates zombie1. Once zombie1 is destroyed, zombie2 and zombie3
 * appear, and once both are gone the repair prompt shows. A rebuilt hammer10 reveals the gun
 * prompt and HMG2. The flags explode, xyz and zzz each latch one step so it runs once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class tutorial : MonoBehaviour {
    public GameObject countdown;
    public GameObject shoottext;
    public GameObject zombie1;
    public GameObject zombie2;
    public GameObject zombie3;
    public bool explode;
    public GameObject wood8;
    public GameObject shoot2;
    public GameObject shoot3;
    public GameObject shoot4;
    public GameObject shoot5;
    public GameObject HMG2;
    bool t;
    bool b;
    bool xyz;
    bool zzz;
    private Animator anim;
    private float tutorialtimer = 3f;
    private bool skip;
    private Rigidbody box;

    void Damage(float damage)
    {
        if (skip == false)
        {
            GameObject.Find("WorldWar_zombiet").SetActive(false);
            // Raising the timer to 101 stops the below -1 branch in Update from showing shoottext
            // again right after it is hidden here.
            tutorialtimer = 101;
            GetComponent<Collider>().enabled = false;
            shoottext.active = false;
            zombie1.active = true;
            shoot2.active = true;
            t = false;
        }
    }

	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
        box = GetComponent<Rigidbody>();
        // skip starts true, so Damage is ignored until the countdown has expired.
        skip = true;
        t = true;
        b = false;
        xyz = false;
        zzz = false;
	}
	
	// Update is called once per frame
	void Update () {
        // Checked every frame regardless of t; xyz makes the prompt swap happen once.
        if (GameObject.Find("hammer10").GetComponent<hammert>().rebuilt == true && xyz == false)
        {
            print("TIME TO BUY A GUN");
            shoot4.active = false;
            shoot5.active = true;
            HMG2.active = true;
            xyz = true;
        }
        if (t == false)
        {
            if (zombie1 == null && explode == false)
            {
                if (b = true)
                {
                    explode = true;
                    zombie2.active = true;
                    zombie3.active = true;
                    shoot3.active = true;
                    shoot2.active = false;
                    print("WHAT THE FUCK");
                    b = false;
                }
            }
            // Destroyed objects compare equal to null in Unity, so this fires once both zombies
            // are gone; zzz limits it to one swap.
            if (zombie2 == null && zombie3 == null)
            {
                print("first repair thing" + explode);
                if (zzz == false)
                {
                    print("repair door time" + t);
                    shoot3.active = false;
                    shoot4.active = true;
                    zzz = true;
                }
            }
        }
        tutorialtimer -= Time.deltaTime;
        if (tutorialtimer < 0)
        {
            anim.SetBool("tutorial", true);
            DestroyImmediate(GameObject.Find("Tutorial"));
            skip = false;
        }
        else if (countdown != null)
        {
            countdown.GetComponent<TextMesh>().text = Mathf.Ceil(tutorialtimer).ToString();
        }
        if (tutorialtimer < -1)
        {
            shoottext.active = true;
        }
    }
}
