using UnityEngine;

public class firstshot : MonoBehaviour {
	/// <summary>
	/// Accepts Damage messages and does nothing with them.
	/// </summary>
	void Damage(float damage)
	{


	




	}
	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
	

	}
}
