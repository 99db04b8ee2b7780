/*
 * Follows the same hit, door and death flow as ZombieControl2, but watches wood4 and breaks planks
 * wood1 to wood4. Damage here also weighs headshots and pays 10 per hit. A nuk object with its
 * nuke1 flag set forces hit points to -1 every frame. Several blocks write the agent's speed in
 * one frame and the last to run wins, so the death stop and the attack stop, which come after the
 * door branch, override it.
 */
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Enemy driven from Update for the wood1..wood4 doorway, like ZombieControl2 at the other one, with
/// player damage on a timer.
/// </summary>
public class ZombieControl3 : MonoBehaviour {

    private GameObject player;
    private GameObject playerC;
    public playercontroller pc;
    private NavMeshAgent agent;
    private float shots;
    private float time;
    private NavMeshAgent nav;
    private Animator anim;
    public GameObject waypoint1;
    public GameObject spawnobject1;
    private GameObject zomb;
    public bool chase = true;
    private int doorStrengh = 1000;
    public bool attack;
    public bool follow;
    public bool headshot;
    public GameObject headzom;
    public bool isAlive = true;
    private float gameTime = 1f;
    private float deathTime = 100f;
    public float timer;
    private float time2;
    private Animation anim1;
    public Collider box;
    private Rigidbody RBZ;
    public float speed = 1f;
    public float hitpoints;
    private float oldhitpoints;
    private Vector3 wood4b;
    public int zombgroup;
    /// <summary>
    /// Becomes 2 on the first death pass, so the rewards and the explosion run only once.
    /// </summary>
    private int t = 1;


    /// <summary>
    /// A headshot removes the damage and then twice more, three times in all: 30 becomes 90. The
    /// head flag is read but not cleared here; Update clears it while hit points stay above zero.
    /// </summary>
    void Damage(float damage)
    {
        hitpoints = hitpoints - damage;
        headshot = headzom.GetComponent<head>().headshot;
        if (headshot)
        {
            hitpoints = hitpoints - (damage * 2);
        }
        GameObject.Find("SpawnObject").GetComponent<spawn>().money += 10;
    }

    // Use this for initialization
    void Start()
    {
        wood4b = new Vector3(12.8f, 3.0f, -10.40f);
        hitpoints = GameObject.Find("SpawnObject").GetComponent<spawn>().hitpoints;
        oldhitpoints = hitpoints;
        player = GameObject.FindGameObjectWithTag("Player");
        playerC = GameObject.FindGameObjectWithTag("MainCamera");
        if (GameObject.Find("wood4") == null)
        {
           
        }
        else
        {
            waypoint1.transform.position = GameObject.Find("wood4").transform.position;
        }

        nav = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        RBZ = GetComponent<Rigidbody>();
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
        nav.SetDestination(waypoint1.transform.position);
    }

    void Update()
    {
        // While nuk's flag is on, this enemy is set to -1 and dies through the normal death path;
        // the headshot branch is taken if the head flag happens to be set.
        if (GameObject.Find("nuk") != null)
        {
           
            if (GameObject.Find("nuk").GetComponent<nuke>().nuke1)
            {
                hitpoints = -1;
            }
        }
        // A change made by Damage or by the nuke shows up here on the next Update.
        if (oldhitpoints != hitpoints)
        {
            anim.SetBool("attack", true);
            nav.speed = 0f;
            nav.acceleration = 100;
            print("hit696");
            if (anim.GetCurrentAnimatorStateInfo(0).IsName("hit"))
            {
                anim.SetBool("shot", true);
            }
            if (anim.GetCurrentAnimatorStateInfo(0).IsName("zombie_attack"))
            {
                anim.SetBool("shot", true);
            }
            oldhitpoints = hitpoints;
        }
        float distance1 = Vector3.Distance(waypoint1.transform.position, transform.position);
        distance1 = Mathf.Abs(distance1);
        // distance1 was measured before the waypoint moves this frame. Speed is set to 1.5 here,
        // then to 0 while within 6 units, so the enemy punches in place.
        if (GameObject.Find("wood4").transform.position != wood4b)
        {
            nav.speed = 1.5f;
            // A rebuilt door is broken again from the start.
            doorStrengh = 1000;
            print("wood4 gone");
            waypoint1.transform.position = GameObject.Find("weaponroot").transform.position;

            nav.SetDestination(waypoint1.transform.position);

            if (distance1 < 6 && isAlive)
            {
                timer += 1f * Time.deltaTime;
                if (timer > 1.0f)
                {
                    player.transform.SendMessageUpwards("Damage", 200.0f, SendMessageOptions.DontRequireReceiver);
                    timer = -1.9f;
                }
                anim.SetBool("punch", true);
                nav.speed = 0f;
                nav.acceleration = 30;
            }
        }
        else
        {
            if (distance1 < 6 && isAlive)
            {
                doorStrengh -= 1;
                anim.SetBool("punch", true);
                nav.speed = 0f;
                nav.acceleration = 100;
                // The 1000 count drops wood1 at 900, wood2 at 800, wood3 at 700 and wood4 at 600,
                // about 400 frames in reach in all. The extra subtractions at 700 and 600 skip 699
                // and 599.
                switch (doorStrengh)
                {
                    case 900:
                        GameObject.Find("wood1").GetComponent<Rigidbody>().useGravity = true;
                        GameObject.Find("wood1").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                        break;
                    case 800:
                        GameObject.Find("wood2").GetComponent<Rigidbody>().useGravity = true;
                        GameObject.Find("wood2").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                        break;
                    case 700:
                        doorStrengh -= 1;
                        GameObject.Find("wood3").GetComponent<Rigidbody>().useGravity = true;
                        GameObject.Find("wood3").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                        break;
                    case 600:
                        doorStrengh -= 1;
                        GameObject.Find("wood4").GetComponent<Rigidbody>().useGravity = true;
                        GameObject.Find("wood4").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                        anim.SetBool("punch", false);
                        chase = false;
                        break;
                }
            }

        }

        if (distance1 > 6)
        {
            anim.SetBool("punch", false);
        }
        gameTime += 1f * Time.deltaTime;
        if (gameTime >= deathTime)
        {
            // Destroy removes the object at the end of the frame, so the rest of this Update still
            // finds its parts.
            Destroy(gameObject);
        }
        if (hitpoints > 0)
        {

            headshot = false;
            headzom.GetComponent<head>().headshot = false;
        }
        // Runs after the door branch, so a dead enemy stays stopped even though the open-door
        // branch set 1.5 earlier in the frame.
        if (hitpoints < 0)
        {
            nav.speed = 0f;
            nav.acceleration = 30;
        }
        if (hitpoints < 0 && isAlive)
        {
            if (t == 1)
            {
                if (headzom.GetComponent<head>().headshot)
                {
                    print("headshot is true");
                    GameObject.Find("SpawnObject").GetComponent<spawn>().money += 100;
                    Instantiate(spawnobject1, transform.position, transform.rotation);
                    Vector3 explosionPos = transform.position;
                    Collider[] colliders = Physics.OverlapSphere(explosionPos, 5);
                    foreach (Collider hit in colliders)
                    {
                        if (hit.GetComponent<Rigidbody>() != null)
                        {
                            Rigidbody rb = hit.GetComponent<Rigidbody>();
                            rb.AddExplosionForce(250, explosionPos, 5, 3.0F);
                        }
                    }
                    // Removed at the end of the frame, after the lines below have run.
                    Destroy(gameObject);
                }
                else
                {
                    anim.SetBool("dead", true);
                    box.enabled = false;
                    deathTime = gameTime + 5f;
                    nav.speed = 0f;
                    nav.acceleration = 20;
                }
                // A headshot kill pays 100 + 100 here, on top of the 10 per hit paid by Damage.
                GameObject.Find("SpawnObject").GetComponent<spawn>().money += 100;
                isAlive = false;
                t = 2;
            }
            isAlive = false;
        }

        if (anim.GetBool("shot"))
        {
            time2 += Time.deltaTime;
            if (time2 > .3)
            {
                anim.SetBool("shot", false);
                time2 = 0f;
            }
        }
        // Sets speed to 0 every frame while the flag is on, overriding the open-door 1.5. After
        // 1.25 seconds a living enemy gets speed 1.5 and acceleration 2 back.
        if (anim.GetBool("attack"))
        {
            nav.speed = 0f;
            nav.acceleration = 20;
            time += Time.deltaTime;
            if (time > 1.25 && isAlive)
            {
                anim.SetBool("attack", false);
                nav.speed = 1.5f;
                nav.acceleration = 2;
                time = 0;
            }
        }

    }

}
