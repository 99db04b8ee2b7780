/*
 * Drives an enemy that chases the player with a NavMeshAgent, attacks when it gets close, and dies
 * after enough damage. Start reads hit points from the SpawnObject and launches checkdist, which
 * re-paths toward the player until in range. checkdist then starts hurtplayer, which starts
 * follow, and follow restarts checkdist once the player is 12 units away. Hits arrive through
 * Damage, which stops the agent and runs shotdown or die. The isalive and hurt flags are shared
 * across these coroutines to end their loops.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

public class Tall : MonoBehaviour {

    NavMeshAgent nav;
    Animator anim;
    Collider col;
    public float dist;
    float speed = 1;
    float t = 2;
    GameObject player;
    /// <summary>
    /// Start reassigns this to the SpawnObject found by name, replacing any value set in the
    /// inspector.
    /// </summary>
    public GameObject spawn;
    bool once;
    float t2;
    /// <summary>
    /// Cleared only in die. Damage and the chase and attack coroutines test it before acting.
    /// </summary>
    public bool isalive;
    public float hp;
    bool move;
    /// <summary>
    /// Start overwrites this with 10.5. It is the range at which chasing turns into attacking, and
    /// inside it speed is not restored after a hit.
    /// </summary>
    public float diststop;
    int x;
    /// <summary>
    /// Set true when an attack begins and cleared by follow, which ends the hurtplayer damage loop.
    /// </summary>
    bool hurt;
    /// <summary>
    /// Sets quickshot for a single frame and then clears it. Chase speed 6 is restored only if the
    /// player is beyond diststop.
    /// </summary>
    IEnumerator shotonce()
    {
        if (isalive == true)
        {

            anim.SetBool("quickshot", true);
            yield return null;
            anim.SetBool("quickshot", false);
            if (Vector3.Distance(player.transform.position, this.transform.position) > diststop)
            {

                nav.speed = 6;
            }
            
        }
       
    }
    /// <summary>
    /// A hit during the run state makes the enemy crawl for 5.7 s before speed 5.5 is restored out
    /// of range. Any other state gets the quick flinch in shotonce.
    /// </summary>
    IEnumerator shotdown()
    {
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("run") == true)
        {
            print("SHOT DOWN!!!");
            anim.SetBool("crawl", true);
            yield return new WaitForSeconds(5.7f);
            anim.SetBool("crawl", false);
            if (Vector3.Distance(player.transform.position, this.transform.position) > diststop)
            {

                nav.speed = 5.5f;
            }
        }
        else
        {
            StartCoroutine(shotonce());
            yield return null;
        }


    }
    /// <summary>
    /// Halts the agent on every hit; a surviving hit then plays shotdown, which resumes the chase.
    /// Damage is truncated, so 12.9 deals 12, and death needs hp below zero, so exactly 0 survives.
    /// </summary>
    public void Damage(float damage)
    {
        if (isalive == true)
        {
            nav.speed = 0;
            nav.acceleration = 30;
            float randomshot = Random.value;

            hp = hp - (int)damage;
            if (hp < 0)
            {
                nav.speed = 0;
                StartCoroutine(die());
            }
            else
            {
                StartCoroutine(shotdown());
            }
        }
    }
    /// <summary>
    /// Adds 300 to both the spawner's money and the saved "bank" preference and counts a kill on
    /// the player. It then plays one of three death animations and destroys the object 3.5 s later.
    /// </summary>
    IEnumerator die()
    {
        GameObject.Find("SpawnObject").GetComponent<spawn>().money += 300;
        // GetInt returns 0 for a missing key, so the first kill saves 300.
        int tempbank = PlayerPrefs.GetInt("bank");
        tempbank+=300;
        PlayerPrefs.SetInt("bank", tempbank);
        PlayerPrefs.Save();
        player.GetComponent<playercontroller>().zombies += 1;
        anim.StopPlayback();
        
        
       
        
        float rand = Random.value;
        
        t = 0;
        nav.acceleration = 40;
        nav.speed = 0;
        if (isalive == true)
        {
            // A roll of 0.8 plays die1, 0.1 plays die2 and 0.5 plays die3.
            if (rand > 0.66)
            {
                anim.Play("die1", -1, 0f);
            }
            if (rand < 0.33)
            {
                anim.Play("die2", -1, 0f);
            }
            if (rand > 0.33 && rand < 0.66)
            {
                anim.Play("die3", -1, 0f);
            }
            isalive = false;
            nav.speed = 0;
            // Disabling the agent keeps the body still while the death animation plays.
            nav.enabled = false;
            

        }
        yield return new WaitForSeconds(3.5f);
        
        Object.DestroyImmediate(this.gameObject);
        
    }
	void Start () {
        hurt = true;
        x = 0;
        diststop = 10.5f;
        spawn = GameObject.Find("SpawnObject");
        isalive = true;
		nav = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Player");
        // Without a SpawnObject, hp keeps its inspector value. Otherwise it is 70% of the
        // spawner's hitpoints, so 300 gives 210.
        if(spawn != null)
            hp = spawn.GetComponent<spawn>().hitpoints*0.7f;
        nav.SetDestination(player.transform.position);
        StartCoroutine(checkdist());
        anim.speed = 0.7f;
        // Random.Range(1, 11) returns 1 to 10, so only a 10, one chance in ten, makes a giant. The
        // giant gets double hp and slower animation, turning 210 into 420.
        if(hp > 190)
        {
            if(Random.Range(1, 11) > 9)
            {
                this.transform.localScale = new Vector3(5, 5, 5);
                hp = hp * 2;
                anim.speed = 0.5f;
            }
            
        }
	}
    IEnumerator checkdist()
    {
        
        dist = Vector3.Distance(player.transform.position, this.transform.position);
      
        // Re-paths every 0.25 s until within 10.5 units, turning toward the player on the
        // horizontal plane only; a dead Tall, its agent disabled, stops here.
        while (dist > diststop)
        {
            
            if (isalive == false)
            {
                yield break;
            }
            nav.transform.LookAt(new Vector3(player.transform.position.x, this.transform.position.y, player.transform.position.z));
            nav.SetDestination(player.transform.position);
            dist = Vector3.Distance(player.transform.position, this.transform.position);

            yield return new WaitForSeconds(0.25f);
            print("CHECKSIT");
        }
        // Once in range, the agent stops and hurtplayer takes over.
        print("attack");
        hurt = true;
           StartCoroutine(hurtplayer());
            nav.speed = 0;
            nav.acceleration = 30;
            yield return null;
    }
    IEnumerator hurtplayer()
    {

        nav.speed = 0;
            // Uses the same thirds split as die to pick attack, punch or headbutt.
            float rand = Random.value;
            print("random " + rand);
            if (rand > 0.66)
            {
                anim.SetBool("attack", true);
            }
            if (rand < 0.33)
            {
                anim.SetBool("punch", true);
            }
            if (rand > 0.33 && rand < 0.66)
            {
                anim.SetBool("headbutt", true);
            }
       
            
        
        // Deals 200 damage every 2 s while alive and hurt is set; one follow check watches for the
        // player leaving.
        StartCoroutine(follow());
        while (isalive == true && hurt == true)
        {
            // Calls Damage on the player object and its parents, and stays silent if nothing there
            // receives it.
            player.transform.SendMessageUpwards("Damage", 200f, SendMessageOptions.DontRequireReceiver);
            yield return new WaitForSeconds(2);
        }
        yield return null;
    }
    IEnumerator follow()
    {
       
       
        // The 12-unit limit is above the 10.5 attack range, so the player must get clear before
        // the chase resumes.
        while (Vector3.Distance(player.transform.position, this.transform.position) < 12)
        {
            yield return new WaitForSeconds(0.5f);
            print("Tall is checking if distance is more than 12f, Distance: "+Vector3.Distance(player.transform.position, this.transform.position));
        }
        // Clearing hurt ends the hurtplayer loop at its next 2-second check.
        hurt = false;
       
        print("tall is too far, stop hurting player and move");
        StopCoroutine("hurtplayer");
        nav.speed = 4;
        anim.SetBool("attack", false);
        anim.SetBool("punch", false);
        anim.SetBool("headbutt", false);
        // The agent heads for the object named weaponroot first, and checkdist then re-targets the
        // player every 0.25 s.
        nav.SetDestination(GameObject.Find("weaponroot").transform.position);
        StartCoroutine(checkdist());
    }

}
