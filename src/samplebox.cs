/*
 * Holds a coroutine that makes a copy of this GameObject once per second for as long as x stays 1.
 */
using UnityEngine;
using System.Collections;

public class samplebox : MonoBehaviour {

    int x;
	// Use this for initialization
	void Start () 
    {
        x = 1;
	}

    IEnumerator duplicate()
    {
        while (x == 1)
        {
            Instantiate(gameObject);
            yield return new WaitForSeconds(1);

        }

    }
	
}
