using UnityEngine;

/// <summary>
/// Holds a text object reference but has no behaviour.
/// </summary>
public class jscript : MonoBehaviour {
	public GameObject testtext;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
