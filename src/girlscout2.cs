using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class girlscout2 : MonoBehaviour {
    Animator anim;
    NavMeshAgent nav;
    public GameObject PC;
    public GameObject victim;
    bool bite = false;
    public GameObject RAG;
    float walkspeed;

    void OnCollisionEnter(Collision col) {
        if (col.gameObject.name == "Shae") {
        }
    }

	/// <summary>
	/// Re-targets the player every half second, but only while the walk state plays, until within 2
	/// units. Then it stops and attacks.
	/// </summary>
	IEnumerator biter () {
		while (Vector3.Distance(this.transform.position, PC.transform.position) > 2f) {
			
			if (anim.GetCurrentAnimatorStateInfo(0).IsName("zombie_walk")) {
				nav.SetDestination (PC.transform.position);
			}
			yield return new WaitForSeconds(.5f);
		}
		nav.speed = 0;
		// Integer Random.Range(1, 3) returns only 1 or 2; one roll picks one of the two.
		int roll = Random.Range (1, 3);
		if (roll > 1) {
			anim.SetInteger ("Attack", 1);
		}
		if (roll < 2) {
			anim.SetInteger ("Attack", 1);
		}

		StartCoroutine (checkdist ());
	}

	/// <summary>
	/// The 2.5-unit release distance exceeds the 2-unit attack distance, so between the two the
	/// zombie keeps its current state instead of flipping each check. On release it walks again at
	/// its starting speed.
	/// </summary>
	IEnumerator checkdist () {
		while (Vector3.Distance (this.transform.position, PC.transform.position) < 2.5f) {
			yield return new WaitForSeconds (.5f);
		}
		nav.speed = walkspeed;
		StartCoroutine(biter ());
		anim.SetInteger("Attack", 0);
	}

    void Start() {
        anim = GetComponent<Animator>();
        nav = GetComponent<NavMeshAgent>();
        walkspeed = nav.speed;
		StartCoroutine(biter());
    }
    /// <summary>
    /// Any hit swaps this zombie for a posed ragdoll. The hidden original is destroyed 5 seconds
    /// later.
    /// </summary>
    public void Damage(float damage)
    {
        Destroy(this.gameObject, 5f);
        this.gameObject.SetActive(false);
        GameObject ragdoll = Instantiate(RAG, this.transform.position, this.transform.rotation);
        ConfigureRagdollPosition(this.transform, ragdoll.transform);
    }
    /// <summary>
    /// Matches children by index, so the ragdoll hierarchy must mirror this one level by level.
    /// </summary>
    public static void ConfigureRagdollPosition(Transform reference, Transform ragdollPart)
    {
        ragdollPart.localPosition = reference.localPosition;
        ragdollPart.localRotation = reference.localRotation;
        for (int i = 0; i < reference.childCount; i++)
        {
            Transform child = reference.GetChild(i);
            Transform ragdollChild = ragdollPart.GetChild(i);

            if (child != null && ragdollChild != null)
            {
                ConfigureRagdollPosition(child, ragdollChild);
            }
        }
    }
}
