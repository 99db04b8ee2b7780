/*
 * Scripted zombie: Start sends its NavMeshAgent to a fixed point. Touching the object named Shae
 * redirects it to victim, switches it to crawling and starts biter, which stops it and plays the
 * bite once its z falls to 65. Damage swaps it for a posed RAG ragdoll.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class girlscout1 : MonoBehaviour {
	Animator anim;
	NavMeshAgent nav;
	public GameObject PC;
	public GameObject victim;
    bool bite = false;
    public GameObject RAG;

	void OnCollisionEnter(Collision col) {
		if (col.gameObject.name == "Shae") {
			nav.SetDestination (victim.transform.position);
			print ("DESINATION: " + nav.destination + "victim position: " + victim.transform.position + "Location: " + this.transform.position);
			print ("destination: " + nav.destination);
			anim.SetBool("crawl", true);
			StartCoroutine(biter());	
		}
	}

	IEnumerator biter() {
		// The loop ends on this zombie's own z, not on its distance to victim; until then the
		// destination is refreshed every 0.5 s.
		while (this.transform.position.z > 65) {
			nav.SetDestination (victim.transform.position);
			yield return new WaitForSeconds(.5f);
		}
		nav.speed = 0;
		anim.SetBool("bite", true);
	}

	void Start () {
		anim = GetComponent<Animator>();
		nav = GetComponent <NavMeshAgent>();
		nav.SetDestination (new Vector3 (76, 5, 73));
	
	}
   

    public void Damage(float damage)
    {
        Destroy(this.gameObject, 5f);
        this.gameObject.SetActive(false);
        GameObject ragdoll = Instantiate(RAG, this.transform.position, this.transform.rotation);
        ConfigureRagdollPosition(this.transform, ragdoll.transform);
	}
    /// <summary>
    /// Pairs children by index, so RAG must have the same child order as this hierarchy; each level
    /// gets the reference's local position and rotation.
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
