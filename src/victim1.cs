/*
 * Sends the agent toward PC, and when it collides with the object named girlscout1 while holding a
 * pistol, stops it, plays a trip animation, releases the pistol to physics and flings it. A
 * coroutine then polls whether the pistol has landed within 5 units of PC, and if so gives PC
 * weapon 1 and destroys the pistol.
 */
using UnityEngine;
using System.Collections;

public class victim1 : MonoBehaviour {
	Animator anim;
	UnityEngine.AI.NavMeshAgent nav;
	public GameObject PC;
	public GameObject pistol;
    int x;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		nav = GetComponent<UnityEngine.AI.NavMeshAgent> ();
		// The destination is set once here, so the agent heads to where PC stood at start.
		nav.SetDestination (PC.transform.position);
	}

	void OnCollisionEnter(Collision col){
		if (col.gameObject.name == "girlscout1" && pistol != null) {
			anim.SetBool ("trip", true);
			nav.speed = 0;
			nav.acceleration = 0.8f;
			pistol.transform.parent = null;
			pistol.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
			Collider[] hitColliders = Physics.OverlapSphere(pistol.transform.position, 5);
			foreach (var hitCollider in hitColliders)
			{
				var hitRb = hitCollider.GetComponent<Rigidbody>();
				var explosionPos =  new Vector3(pistol.transform.position.x + 0.7f, pistol.transform.position.y, pistol.transform.position.z + 3f);
				// The force goes on the pistol once for each Rigidbody found within 5 units, so
				// more nearby bodies push it harder.
				if (hitRb != null)
					pistol.GetComponent<Rigidbody>().AddExplosionForce(500f, explosionPos, 5,1f);
			}
			StartCoroutine (equippistol ());
			print ("pistol transform: " + pistol.transform.position);
		}
	}

    IEnumerator equippistol()
    {
        // x is a field that is never reset, so all runs together get at most five checks, half a
        // second apart.
        while (x < 5)
        {
            if (Vector3.Distance(pistol.transform.position, PC.transform.position) < 5)
            {
                print("PISTOL TIME BITCH");
                PC.GetComponent<weaponselector>().currentWeapon = 1;
                // Once the pistol is destroyed, pistol compares equal to null, so later collisions
                // skip the trip block.
                DestroyImmediate(pistol);
                yield break;
            }
            x++;
            yield return new WaitForSeconds(0.5f);
        }
    }

	// Update is called once per frame
	void Update () {
		
	}
}
