/*
 * When shot, shows the explosion and hits every object tagged zombie2: ZombieControl1, Tall and
 * Girl components take 1000 damage each and bosscript takes 5000. It then sets nuke1 and
 * deactivates itself.
 */
using UnityEngine;

public class nuke : MonoBehaviour {

	public bool nuke1;
	float timer;
	public GameObject explosion;
	public void Damage(float damage){
		explosion.SetActive(true);
		GameObject[] zom = GameObject.FindGameObjectsWithTag ("zombie2");

		for(int i = 0; i < zom.Length; ++i)
		{
			// Each component is checked on its own, so an object carrying several of them takes
			// every matching hit.
			if (zom[i].GetComponent<ZombieControl1> () != null) {
				zom [i].GetComponent<ZombieControl1> ().Damage (1000);
			}
			if (zom [i].GetComponent<Tall> () != null) {
				zom [i].GetComponent<Tall> ().Damage (1000);
			}
            if (zom[i].GetComponent<bosscript>() != null)
            {
                zom[i].GetComponent<bosscript>().Damage(5000);
            }
            if (zom [i].GetComponent<Girl> () != null) {
				zom [i].GetComponent<Girl> ().Damage (1000);
			}
		}
		nuke1 = true;
		gameObject.SetActive(false);
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
