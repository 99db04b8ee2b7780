/*
 * Damage of any amount on this object calls gamedata.gdata.debugreset.
 */
using UnityEngine;

public class reset : MonoBehaviour 
{

	void Start () 
	{
	
	}

	public void Damage(float damage)
	{
		gamedata.gdata.debugreset ();
	}

	void Update () 
	{
	
	}
}
