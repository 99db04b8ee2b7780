/*
 * Destroys its GameObject waitTime seconds after Start, 5 by default.
 */
using UnityEngine;

public class waitAndDestroy : MonoBehaviour
{
	public float waitTime = 5f;

	void Start ()
	{
		Destroy (this.gameObject, waitTime);
	}
}
