using UnityEngine;

public class Start1 : MonoBehaviour {

    /// <summary>
    /// Any hit, whatever its amount, sets the spawner's level to 1, then removes the menu and this
    /// target.
    /// </summary>
    void Damage(float damage)
    {
        GameObject.Find("SpawnObject").GetComponent<spawn>().level = 1;
        Destroy(GameObject.Find("menu1"));
        Destroy(gameObject);
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
