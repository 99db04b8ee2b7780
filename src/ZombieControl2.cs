/*
 * Runs an enemy entirely from Update: it walks to the wood8 plank, punches the closed door down
 * one plank at a time, then heads for weaponroot and hits the player on a timer. Damage only
 * lowers hit points. Update notices the change against oldhitpoints, stops the agent for about
 * 1.25 seconds and sets the shot animation flag. Death is handled once hit points drop below zero,
 * and the object is removed when its lifetime runs out, or 5 seconds after a death without a
 * headshot.
 */
using UnityEngine;
using UnityEngine.AI;

public class ZombieControl2 : MonoBehaviour
{
	private GameObject player;
	private GameObject playerC;
	public playercontroller pc;
	/// <summary>
	/// agent and nav both come from GetComponent&lt;NavMeshAgent&gt;, so they name the same agent.
	/// </summary>
	private NavMeshAgent agent;                
	private float shots;
	private float time;
    public bool chase = true;
    private NavMeshAgent nav;
    private Animator anim;
    public GameObject waypoint1;
    public GameObject spawnobject1;
    private GameObject zomb;
    /// <summary>
    /// Counts frames spent punching the closed door; unlike ZombieControl1's shared counters, each
    /// enemy has its own.
    /// </summary>
    private int doorStrengh = 1000;
    public bool attack;
    public bool follow;
    public bool headshot;
    public GameObject headzom;
    private bool isAlive = true;
    /// <summary>
    /// Lifetime clock: it starts at 1, and the enemy is destroyed when it reaches deathTime, about
    /// 99 seconds by default.
    /// </summary>
    private float gameTime = 1f;
    private float deathTime = 100f;
    public float timer;
    private float time2;
    private Animation anim1;
    private Collider box;
    public float speed = 1f;
    public float hitpoints;
    private float oldhitpoints;
    private Vector3 wood8b;


    /// <summary>
    /// Only lowers hit points; the hit reaction, rewards and death all happen in Update.
    /// </summary>
    void Damage(float damage)
    {
        hitpoints = hitpoints - damage;
    }

	// Use this for initialization
	void Start ()
    {
        // Resting position of the door's last plank; any other position of wood8 is taken as an
        // open door.
        wood8b = new Vector3(34.9f, 2.54f, 12.82f);
        hitpoints = GameObject.Find("SpawnObject").GetComponent<spawn>().hitpoints;
        oldhitpoints = hitpoints;
		player = GameObject.FindGameObjectWithTag ("Player");
        playerC = GameObject.FindGameObjectWithTag("MainCamera");
        // Without a wood8 object, the waypoint stays where it was placed.
        if (GameObject.Find("wood8") == null)
        {
          
        }
        else
        {
            waypoint1.transform.position = GameObject.Find("wood8").transform.position;
        }
        print(GameObject.Find("door"));
        print("waypoint set to " + waypoint1.transform.position);
        
        agent = GetComponent<NavMeshAgent>();
        nav = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        box = GetComponent<Collider>();
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
        nav.SetDestination(waypoint1.transform.position);
    }

    void Update()
    {
        // Any change since the last frame counts as a hit; the stop lasts until the attack flag is
        // cleared at the end of Update.
        if (oldhitpoints != hitpoints)
        {
            anim.SetBool("attack", true);
            agent.speed = 0f;
            agent.acceleration = 100;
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
        // Update calls Find for wood8 every frame and needs it to exist.
        if (GameObject.Find("wood8").transform.position != wood8b)
        {
                print("wood8 gone");
                // A rebuilt door is broken again from the start.
                doorStrengh = 1000;
                // While the door is open, the waypoint and the destination move to weaponroot
                // every frame, so the enemy follows it.
                waypoint1.transform.position = GameObject.Find("weaponroot").transform.position;
                agent.SetDestination(waypoint1.transform.position);
                if (distance1 < 6)
                {
                    if (isAlive == true)
                    {
                        // The first hit comes after 1 second in reach, then one every 2.9 seconds.
                        timer += 1f * Time.deltaTime;
                        if (timer > 1.0f)
                        {
                            player.transform.SendMessageUpwards("Damage", 200.0f, SendMessageOptions.DontRequireReceiver);
                            timer = -1.9f;
                        }
                        anim.SetBool("punch", true);
                    }
                }
        }
            else
            {
                // Door strength drops by one for each frame spent in reach, so plank timing
                // depends on frame rate: at 60 frames per second, the 100 frames between planks
                // take about 1.7 seconds.
                if (distance1 < 6 && isAlive)
                {
                    doorStrengh -= 1;
                    anim.SetBool("punch", true);
                    switch (doorStrengh)
                    {
                        case 900:
                            GameObject.Find("wood5").GetComponent<Rigidbody>().useGravity = true;
                            GameObject.Find("wood5").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                            break;
                        case 800:
                            GameObject.Find("wood6").GetComponent<Rigidbody>().useGravity = true;
                            GameObject.Find("wood6").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                            break;
                        // Cases 700 and 600 subtract one more, so the count skips 699 and 599.
                        // Freeing wood8 moves it away from wood8b, and later frames take the
                        // open-door branch.
                        case 700:
                            doorStrengh -= 1;
                            GameObject.Find("wood7").GetComponent<Rigidbody>().useGravity = true;
                            GameObject.Find("wood7").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                            break;
                        case 600:
                            doorStrengh -= 1;
                            GameObject.Find("wood8").GetComponent<Rigidbody>().useGravity = true;
                            GameObject.Find("wood8").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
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
            Destroy(gameObject);
        }
        // The head flag is cleared every frame while the enemy is alive, so the death check only
        // sees a flag set since the previous Update. At exactly 0 hit points, neither this block
        // nor the death block runs.
        if (hitpoints > 0)
        {

            headshot = false;
            headzom.GetComponent<head>().headshot = false;
        }
        if (hitpoints < 0 && isAlive)
        {
            if (headzom.GetComponent<head>().headshot)
            {
                print("headshot is true");
                // A headshot kill pays 100 here plus 100 below, 200 in all; any other kill pays
                // 100.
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
                Destroy(gameObject);
            }
            else
            {
                anim.SetBool("dead", true);
                box.enabled = false;
                // The body stays for 5 seconds, then the lifetime check destroys it.
                deathTime = gameTime + 5f;
                agent.speed = 0f;
                agent.acceleration = 20;
            }
            GameObject.Find("SpawnObject").GetComponent<spawn>().money += 100;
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
        // After 1.25 seconds, a living enemy walks again at speed 1 with acceleration 2. time
        // counts only while the flag is on and resets when the flag is cleared.
        if (anim.GetBool("attack"))
        {
            time += Time.deltaTime;
            if (time > 1.25 && isAlive)
            {
                anim.SetBool("attack", false);
                agent.speed = 1f;
                agent.acceleration = 2;
                time = 0;
            }
        }

    }

}
