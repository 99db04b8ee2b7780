/*
 * Drives an enemy that either breaks down a planked doorway or chases and hits the player,
 * depending on where one door plank sits. Start picks the doorway group from the spawn x position,
 * sets that doorway's points and the hit points, then calls followwhat, which starts one of two
 * polling coroutines. CheckDistance and CheckDistance2 pass control to doordown or hurtplayer when
 * they arrive, and those pass it back to CheckDistance2, so behaviour moves from coroutine to
 * coroutine instead of running in an Update loop. Damage, called from elsewhere, pauses or kills
 * the enemy and pays into the spawn object's money and the saved bank value.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.AI;
public class ZombieControl1 : MonoBehaviour
{
    public GameObject player;
    public bool followplayer;
    /// <summary>
    /// Plank counters shared by every ZombieControl1: doorS for the wood5..wood8 doorway and doorS2
    /// for wood1..wood4. Each doordown run takes planks off the same count, so several enemies at
    /// one door bring it down sooner.
    /// </summary>
    public static int doorS;
    private static int doorS2;
    private NavMeshAgent nav;
    private Animator anim;
    public GameObject waypoint1;
    public GameObject spawnobject1;
    public bool headshot;
    public GameObject headzom;
    public Collider box;
    public float hitpoints;
    private float oldhitpoints;
    /// <summary>
    /// followwhat compares the watched plank (wood4 or wood8) with this position; if the plank is
    /// anywhere else, the door counts as open.
    /// </summary>
    public Vector3 wood8b;
    public Vector3 DoorPos;
    private Transform target;
    public int zomgroup;
    private Vector3 woodvector;
    private AudioSource AS;
    public float dist;
    public bool isAlive = true;
    public float speed = 1f;
    private bool hurt;
    public float attackd;



    /// <summary>
    /// A headshot costs three times the damage in all (the damage, then twice more), so 40 becomes
    /// 120. Every hit pays 100. Above zero hit points the agent pauses; at zero or below the enemy
    /// dies.
    /// </summary>
    public void Damage(float damage)
    {
        hitpoints = hitpoints - damage;
        headshot = headzom.GetComponent<head>().headshot;
        // The head flag is consumed so that it counts for this hit only.
        headzom.GetComponent<head>().headshot = false;
        if (headshot)
        {
            hitpoints = hitpoints - (damage * 2);
        }
        // Rewards are paid only while an object named SpawnObject exists; the bank total is kept
        // in PlayerPrefs and saved straight away.
        if (GameObject.Find("SpawnObject") != null)
        {
            GameObject.Find("SpawnObject").GetComponent<spawn>().money += 100;
            int bank = PlayerPrefs.GetInt("bank");
            bank += 100;
            PlayerPrefs.SetInt("bank", bank);
            PlayerPrefs.Save();
        }
        if (hitpoints > 0)
        {
            nav.speed = 0f;
            // A hit taken while already reacting or while attacking plays shot1; a hit taken while
            // walking plays hit.
            if (anim.GetCurrentAnimatorStateInfo(0).IsName("hit"))
            {
                anim.Play("shot1");
            }
            if (anim.GetCurrentAnimatorStateInfo(0).IsName("zombie_attack"))
            {
                anim.Play("shot1");
            }
            if (anim.GetCurrentAnimatorStateInfo(0).IsName("zombie_walk"))
            {
                anim.Play("hit");
            }
            // Speed returns to 1.6 after 1.5 seconds, unless a chasing CheckDistance2 poll calls
            // kill(false) first and sets it to 1.5.
            StartCoroutine(SetSpeed(1.5f));
        }
        else
        {
            player.GetComponent<playercontroller>().zombies += 1;
            // Ends the chase, door and attack loops, and any pending SetSpeed, so none of them
            // moves the dead enemy again.
            StopAllCoroutines();
            // Kill totals: a headshot pays 100 + 250 + 200 = 550 money and 100 + 300 + 200 = 600
            // bank; any other kill pays 100 + 200 = 300 of each.
            if (headshot)
            {
                if (GameObject.Find("SpawnObject") != null)
                {
                    GameObject.Find("SpawnObject").GetComponent<spawn>().money += 250;
                    int bank = PlayerPrefs.GetInt("bank");
                    bank += 300;
                    PlayerPrefs.SetInt("bank", bank);
                    PlayerPrefs.Save();
                }
                Instantiate(spawnobject1, transform.position, transform.rotation);
                Vector3 explosionPos = transform.position;
                Collider[] colliders = Physics.OverlapSphere(explosionPos, 5);
                foreach (Collider hit in colliders)
                {
                    if (hit.GetComponent<Rigidbody>() != null)
                    {
                        Rigidbody rb = hit.GetComponent<Rigidbody>();
                        rb.AddExplosionForce(250, explosionPos, 5, 0);
                    }
                }
                gameObject.SetActive(false);
                Destroy(gameObject, 5);
            }
            else
            {
                anim.SetBool("dead", true);
                headzom.SetActive(false);
                box.enabled = false;
                nav.speed = -0.1f;
                nav.acceleration = 100;
                Destroy(gameObject, 5);
            }
            if (GameObject.Find("SpawnObject") != null)
            {
                GameObject.Find("SpawnObject").GetComponent<spawn>().money += 200;
                int bank = PlayerPrefs.GetInt("bank");
                bank += 200;
                PlayerPrefs.SetInt("bank", bank);
                PlayerPrefs.Save();
            }
            isAlive = false;
        }
    }

    /// <summary>
    /// Damage starts one of these after every hit the enemy survives, so several can be waiting at
    /// the same time.
    /// </summary>
    IEnumerator SetSpeed(float f1)
    {
        yield return new WaitForSeconds(f1);
        nav.acceleration = 100;
        nav.speed = 1.6f;
    }

    void Start()
    {
        AS = GetComponent<AudioSource>();
        AS.pitch = Random.Range(0.5f, 1.5f);
        AS.Play();
        hurt = true;
        // A spawn with x strictly between -10 and 33 joins group 2. Any other spawn keeps the
        // zomgroup value it already had.
        if (transform.position.x > -10 && transform.position.x < 33)
        {
            zomgroup = 2;
        }
        if (zomgroup == 2)
        {
            DoorPos = new Vector3(12.6f, 3, -11.0f);
            // The shared count goes back to 4 only if the first plank is at its placed position.
            // Unity's Vector3 == allows only a tiny tolerance, so a plank that has moved leaves
            // the count as it was.
            if (GameObject.Find("wood1").transform.position == new Vector3(12.6f, 9.1f, -11.00f))
            {
                doorS2 = 4;
            }
            wood8b = new Vector3(12.8f, 3.0f, -10.40f);
        }
        else
        {
            DoorPos = new Vector3(36.2f, 3f, 12.6f);
            if (GameObject.Find("wood5").transform.position == new Vector3(34.9f, 7.5f, 13))
            {
                doorS = 4;
            }
            wood8b = new Vector3(34.9f, 2.40f, 12.82f);
        }
        hitpoints = GameObject.Find("SpawnObject").GetComponent<spawn>().hitpoints;
        oldhitpoints = hitpoints;
        player = GameObject.FindGameObjectWithTag("Player");
        nav = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
        followwhat();
    }

    /// <summary>
    /// Chooses the task from the doorway's last plank: if it has moved, the enemy chases the player
    /// through CheckDistance2; if it is in place, the enemy walks to DoorPos and waits through
    /// CheckDistance.
    /// </summary>
    public void followwhat()
    {
        if (zomgroup == 2)
        {
            woodvector = GameObject.Find("wood4").transform.position;
        }
        else
        {
            woodvector = GameObject.Find("wood8").transform.position;
        }
        if (woodvector != wood8b)
        {
            followplayer = true;
            nav.SetDestination(player.transform.position);
            StartCoroutine(CheckDistance2());
        }
        else
        {
            followplayer = false;
            nav.SetDestination(DoorPos);
            StartCoroutine(CheckDistance(DoorPos));
        }
    }

    /// <summary>
    /// Polls once a second until within 6 units of pos. On arrival the enemy stops to punch, then
    /// starts hurtplayer if it is chasing and the player is within 6 units; otherwise it starts
    /// doordown.
    /// </summary>
    private IEnumerator CheckDistance(Vector3 pos)
    {
        while (Vector3.Distance(pos, transform.position) > 6)
        {
            if (followplayer)
            {
                nav.SetDestination(player.transform.position);
            }
            yield return new WaitForSeconds(1);
        }
        kill(true);
        if (followplayer)
        {
            // An x of 36.2 matches DoorPos for the group that is not 2, so a chasing enemy still
            // aimed at that door starts a new chase.
            if (nav.destination.x == 36.2f)
            {
                kill(false);
                nav.SetDestination(player.transform.position);
                StartCoroutine(CheckDistance2());
            }
        }
        if (followplayer && Vector3.Distance(player.transform.position, transform.position) < 6)
        {
            StartCoroutine(hurtplayer());
        }
        else
        {
            StartCoroutine("doordown");
        }
        yield return null;
    }

    /// <summary>
    /// Follows the player, re-aiming once a second, until within attackd, then punches. dist is
    /// taken on arrival, so the hit-or-door choice below uses the distance the chase ended at.
    /// </summary>
    private IEnumerator CheckDistance2()
    {
        hurt = true;
        while (Vector3.Distance(player.transform.position, transform.position) > attackd)
        {
            print(gameObject + " " + nav.destination + " Checking DIstance: " + Vector3.Distance(transform.position, player.transform.position) + followplayer);
            if (followplayer)
            {
                kill(false);
                nav.SetDestination(player.transform.position);
            }
            yield return new WaitForSeconds(1);
        }
        dist = Vector3.Distance(player.transform.position, transform.position);
        kill(true);
        if (followplayer)
        {
            if (nav.destination.x == 36.2f)
            {
                kill(false);
                nav.SetDestination(player.transform.position);
                StartCoroutine(CheckDistance2());
            }
        }

        // With attackd under 8 this test always passes while chasing, because the loop only ends
        // once dist is at most attackd: with attackd 3, dist is 3 or less.
        if (followplayer && dist < 8)
        {
            StartCoroutine(hurtplayer());
        }
        else
        {
            StartCoroutine("doordown");
        }
        yield return null;
    }
    /// <summary>
    /// Frees one plank every 2 seconds, starting with the plank for count 4 and ending with the one
    /// for count 1: gravity is switched on and the constraints are removed. From 4 this takes four
    /// steps over about 8 seconds; at 0 the loop is skipped, and the chase resumes after one frame.
    /// </summary>
    private IEnumerator doordown()
    {
        if (zomgroup == 2)
        {
            while (doorS2 > 0)
            {
                if (doorS2 == 4)
                {
                    GameObject.Find("wood1").GetComponent<Rigidbody>().useGravity = true;
                    GameObject.Find("wood1").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                }
                if (doorS2 == 3)
                {
                    GameObject.Find("wood2").GetComponent<Rigidbody>().useGravity = true;
                    GameObject.Find("wood2").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                }
                if (doorS2 == 2)
                {
                    GameObject.Find("wood3").GetComponent<Rigidbody>().useGravity = true;
                    GameObject.Find("wood3").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                }
                if (doorS2 == 1)
                {
                    GameObject.Find("wood4").GetComponent<Rigidbody>().useGravity = true;
                    GameObject.Find("wood4").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                }
                doorS2 -= 1;
                yield return new WaitForSeconds(2);
            }
        }
        else
        {
            while (doorS > 0)
            {
                if (doorS == 4)
                {
                    GameObject.Find("wood5").GetComponent<Rigidbody>().useGravity = true;
                    GameObject.Find("wood5").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                }
                if (doorS == 3)
                {
                    GameObject.Find("wood6").GetComponent<Rigidbody>().useGravity = true;
                    GameObject.Find("wood6").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                }
                if (doorS == 2)
                {
                    GameObject.Find("wood7").GetComponent<Rigidbody>().useGravity = true;
                    GameObject.Find("wood7").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                }
                if (doorS == 1)
                {
                    GameObject.Find("wood8").GetComponent<Rigidbody>().useGravity = true;
                    GameObject.Find("wood8").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                }
                doorS -= 1;
                yield return new WaitForSeconds(2);
            }

        }
        yield return null;
        kill(false);
        nav.SetDestination(player.transform.position);
        StartCoroutine(CheckDistance2());
        // StartCoroutine runs CheckDistance2 up to its first wait before this line sets
        // followplayer.
        followplayer = true;
    }
    /// <summary>
    /// Switches between punching in place (speed 0) and walking (speed 1.5).
    /// </summary>
    void kill(bool kil)
    {
        if (kil)
        {
            anim.SetBool("punch", true);
            nav.speed = 0f;
        }
        else
        {
            anim.SetBool("punch", false);
            nav.speed = 1.5f;
        }
    }


    /// <summary>
    /// Hits the player for 200 every 2.9 seconds while within 9 units. Moving beyond 9 units
    /// restarts the chase and ends this loop.
    /// </summary>
    IEnumerator hurtplayer()
    {
        while (followplayer && hurt)
        {
            if (Vector3.Distance(player.transform.position, transform.position) > 9)
            {
                nav.SetDestination(player.transform.position);
                StartCoroutine(CheckDistance2());
                kill(false);
                yield break;
            }
            // At exactly 9 units neither test is true, so followplayer is cleared and the loop
            // ends without starting a new chase.
            if (Vector3.Distance(player.transform.position, transform.position) < 9)
            {
                // With DontRequireReceiver, no error is raised when nothing up the hierarchy has a
                // Damage method.
                player.transform.SendMessageUpwards("Damage", 200.0f, SendMessageOptions.DontRequireReceiver);
                yield return new WaitForSeconds(2.9f);
                kill(true);
            }
            else
            {
                followplayer = false;
            }
        }
        yield return null;
    }
}
