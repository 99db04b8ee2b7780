using UnityEngine;

public class menu3 : MonoBehaviour {
	/// <summary>
	/// Being shot returns the player to scene 0.
	/// </summary>
	void Damage(float damage)
	{
		Application.LoadLevel(0); 
		print ("QUIT");
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
