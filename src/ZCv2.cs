/*
 * Drives one zombie. A bat collision swaps it for a posed ragdoll, blasts nearby rigidbodies and
 * tells the game script to start the next wave. Separately, follow() starts coroutines that chase
 * the player and bite them. CheckDistance and hurtplayer hand control back and forth, each
 * starting the other when its distance condition ends.
 */
using UnityEngine;
using System.Collections;

public class ZCv2 : MonoBehaviour
{
    public static bool followplayer;
    private UnityEngine.AI.NavMeshAgent nav;
    private Animator anim;
    public float hitpoints;
    private float oldhitpoints;
    public GameObject PC;
    public GameObject PlayerController;
    public GameObject gamescript;
    public Collider COLID;
    public GameObject ragdoll;
    public bool isAlive = true;
    public float speed = 1f;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        nav = GetComponent<UnityEngine.AI.NavMeshAgent>();
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "bat")
        {
            print("HIT BY THE BAT" + transform.position);
            Vector3 zPos = transform.position;
            print(transform.position);
            // The zombie is hidden at once and removed five seconds later, while the rest of this
            // method still runs.
            Destroy(gameObject, 5);
            gameObject.SetActive(false);

            GameObject clone = Instantiate(ragdoll, transform.position, transform.rotation);

            ConfigureRagdollPosition(transform, clone.transform);

            ContactPoint contact = col.contacts[0];
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
            // The blast centre is the first contact point moved one unit back along world z.
            // Bodies found within 5 units of the zombie get a force of 1000, which fades to
            // nothing 5 units from that centre.
            Vector3 pos = new Vector3(contact.point.x, contact.point.y, contact.point.z - 1);

            Collider[] colliders = Physics.OverlapSphere(zPos, 5.0F);

            foreach (Collider hit in colliders)
            {
                if (hit.GetComponent<Rigidbody>() != null)
                {
                    Rigidbody rb = hit.GetComponent<Rigidbody>();
                    rb.AddExplosionForce(1000, pos, 5.0F, 0.0F);
                }
            }

            gamescript.GetComponent<gamescript>().wave2();
        }
    }

    public static void ConfigureRagdollPosition(Transform reference, Transform ragdollPart)
    {
        ragdollPart.localPosition = reference.localPosition;
        ragdollPart.localRotation = reference.localRotation;

        // Children are paired by index, so the ragdoll's hierarchy is expected to list bones in
        // the same order as the zombie's.
        for (int i = 0; i < reference.childCount; i++)
        {
            Transform referencePart = reference.GetChild(i);
            Transform ragdollChildPart = ragdollPart.GetChild(i);

            if (referencePart != null && ragdollChildPart != null)
            {
                ConfigureRagdollPosition(referencePart, ragdollChildPart);
            }
        }
    }

    public void Damage(float damage)
    {
    }

    IEnumerator CheckDistance()
    {
        // Re-aims every half second until within 2 units, then hands off to hurtplayer.
        while (Vector3.Distance(PC.transform.position, transform.position) > 2)
        {
            nav.SetDestination(PC.transform.position);
            yield return new WaitForSeconds(0.5f);
        }
        StartCoroutine(hurtplayer());
    }

    public void follow()
    {
        anim.SetBool("bite", false);
        print("FOLLOWFOLLOWFOLLOW");
        nav.SetDestination(PC.transform.position);
        StartCoroutine(CheckDistance());
        StartCoroutine(waittomove());
        COLID.enabled = true;
    }

    IEnumerator waittomove()
    {
        // If follow() finds the agent stopped, speed becomes 0.8 after 5 seconds; otherwise this
        // ends at once.
        while (nav.speed == 0)
        {
            yield return new WaitForSeconds(5);
            print("CHANGE SPPEEDD");
            nav.speed = 0.8f;
        }
        yield return null;
    }

    IEnumerator hurtplayer()
    {
        // Biting stops only beyond 2.5 units, wider than the 2 needed to start, so a player at 2.2
        // units keeps being bitten. Each pass deals 200 and halts the agent.
        while (Vector3.Distance(PC.transform.position, transform.position) < 2.5f)
        {
            print("HURT PLAYER!");
            anim.SetBool("bite", true);
            this.PlayerController.transform.SendMessageUpwards("Damage", 200f, SendMessageOptions.DontRequireReceiver);
            nav.speed = 0;
            yield return new WaitForSeconds(0.5f);
        }
        StartCoroutine(CheckDistance());
        yield return null;
    }
}
