using UnityEngine;

/// <summary>
/// Holds a gun reference and has no behaviour of its own.
/// </summary>
public class upgrades2 : MonoBehaviour {

	public GameObject gun;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
