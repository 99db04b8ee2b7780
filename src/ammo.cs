/*
 * Any hit hides this object by scaling it to zero.
 */
using UnityEngine;

public class ammo : MonoBehaviour {


	public void Damage(float damage)
	{
		transform.localScale = new Vector3 (0f, 0f, 0f);
	}
}
