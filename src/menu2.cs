using UnityEngine;

public class menu2 : MonoBehaviour
{
    /// <summary>
    /// Shooting this menu item starts level 1 and removes both menus.
    /// </summary>
    void Damage(float damage)
	{
        GameObject.Find("SpawnObject").GetComponent<spawn>().level = 1;
        Destroy(GameObject.Find("MENU2"));
        Destroy(this.gameObject);
		// This runs after Destroy, which is deferred until the end of the frame, so Find still
		// works.
		GameObject.Find ("stronglight").active = false;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
