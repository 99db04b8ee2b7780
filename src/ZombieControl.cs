/*
 * Runs a zombie that walks to a waypoint, punches through a barricade of planks wood1 to wood4,
 * then heads for the object named weaponroot, and dies after six counted Ball hits. Collisions
 * only count hits and set animator flags. Update reads those counters and timers each frame to
 * break planks, deal damage, clear short-lived animation flags and remove the zombie.
 */
using UnityEngine;

public class ZombieControl : MonoBehaviour {

    public float speed = 1f;
    private GameObject player;
    private bool isAlive=true;
    private GameObject playerC;
    private float gameTime = 1f;
    private float deathTime=100;

    public playercontroller pc;

    private UnityEngine.AI.NavMeshAgent agent;
    private float shots;
    private float time;
    private UnityEngine.AI.NavMeshAgent nav;
    private Animator anim;
    public GameObject waypoint1;
    private GameObject zomb;
    public bool attack;
    public bool follow;
    public float timer;
    private float time2;
    private Animation anim1;
    private Collider box;
    private int mon;
    public bool chase = true;
    /// <summary>
    /// Counts down once per frame spent within 6 units while wood4 stands. Planks fall at 900, 800,
    /// 700 and 600, so at 60 frames per second the first goes after about 100 frames.
    /// </summary>
    private int doorStrengh = 1000;

    void OnCollisionEnter(Collision col)
    {
        // A Ball hit stops the agent, sets the attack flag and counts one shot. If the animator is
        // already in its hit state, the same hit counts a second shot.
        if (col.gameObject.tag == "Ball")
        {
            anim.SetBool("attack", true);
            agent.speed = 0;
            agent.acceleration = 100;
            shots++;
            print("hit696");
        }  

        if (col.gameObject.tag == "Ball")
        {
            if (anim.GetCurrentAnimatorStateInfo(0).IsName("hit"))
            {
                anim.SetBool("shot", true);
                shots++;
            }
        } 
    }

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        playerC = GameObject.FindGameObjectWithTag("MainCamera");
        // When wood4 exists the waypoint is moved onto it, so the zombie walks up to the barricade
        // first.
        if (GameObject.Find("wood4") == null)
        {

        }
        else
        {
            waypoint1.transform.position = GameObject.Find("wood4").transform.position;
        }

        print(GameObject.Find("door"));
        print("waypoint set to " + waypoint1.transform.position);
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        nav = GetComponent<UnityEngine.AI.NavMeshAgent>();
        anim = GetComponent<Animator>();
        box = GetComponent<Collider>();
       
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
        nav.SetDestination(waypoint1.transform.position);


    }

    // Update is called once per frame
    void Update()
    {
        Vector3 test = new Vector3(10, 5.4f, 15);
        playerC.transform.position = test;
        float dist = Vector3.Distance(waypoint1.transform.position, this.transform.position);
        dist = Mathf.Abs(dist);

        if (GameObject.Find("wood4") == null)
        {
            print("wood4 gone");
            // Requires an object named weaponroot; from here a living zombie within 6 units deals
            // 200 damage after 1 second, then every 2.9 seconds.
            waypoint1.transform.position = GameObject.Find("weaponroot").transform.position;
            agent.SetDestination(waypoint1.transform.position);
            if (dist < 6 && isAlive == true)
            {
                timer += 1 * Time.deltaTime;
                if (timer > 1)
                {
                    player.transform.SendMessageUpwards("Damage", 200f, SendMessageOptions.DontRequireReceiver);
                    timer = -1.9f;
                }
                anim.SetBool("punch", true);
            }

        }
        else if (dist < 6 && isAlive == true)

        {
            doorStrengh--;
            anim.SetBool("punch", true);

            // The extra decrement in the last two cases moves the counter past the case value.
            // Since wood4 is removed one second later, the first branch takes over once Find no
            // longer returns it.
            switch (doorStrengh)
            {
                case 900:
                    Destroy(GameObject.Find("wood1"), 1);
                    break;
                case 800:
                    Destroy(GameObject.Find("wood2"), 1);
                    break;
                case 700:
                    doorStrengh--;
                    Destroy(GameObject.Find("wood3"), 1);
                    anim.SetBool("punch", false);
                    break;
                case 600:
                    doorStrengh--;
                    Destroy(GameObject.Find("wood4"), 1);
                    anim.SetBool("punch", false);
                    chase = false;
                    break;
            }

        }
        if (dist > 6)
        {
            anim.SetBool("punch", false);
        }
        // gameTime starts at 1 against a limit of 100, so any zombie is removed after about 99
        // seconds even if never killed.
        gameTime += 1 * Time.deltaTime;
        if (gameTime >= deathTime)
        {
            Destroy(this.gameObject);
        }
        // More than 5 shots kills: it pays 100 money once, turns off the collider, stops the agent
        // and schedules removal 5 seconds later by pulling deathTime in.
        if (shots > 5 && isAlive == true)
        {
            GameObject.Find("SpawnObject").GetComponent<spawn>().money += 100;
            isAlive = false;
            anim.SetBool("dead", true);
            box.enabled = false;
            deathTime = gameTime + 5;
            agent.speed = 0;
            agent.acceleration = 20;
        }
        // The shot flag lasts just over 0.3 seconds and the attack flag 1.25 seconds, after which
        // a living zombie resumes at speed 1.
        if (anim.GetBool("shot") == true)
        {
            time2 += Time.deltaTime;
            if (time2 > 0.3)
            {
                anim.SetBool("shot", false);
                time2 = 0;
            }
        }

        if (anim.GetBool("attack") == true)
        {
            time += Time.deltaTime;
            if (time > 1.25f && isAlive == true)
            {
                anim.SetBool("attack", false);
                agent.speed = 1;
                agent.acceleration = 2;
                time = 0;
            }
        }
    }
}
