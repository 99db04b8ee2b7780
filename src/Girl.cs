using UnityEngine;

/// <summary>
/// An enemy that only takes damage; the first time hp falls below zero the kill is counted and it is
/// removed.
/// </summary>
public class Girl : MonoBehaviour {
	public float hp;
	bool isAlive = true;

	public void Damage(float damage)
	{
		hp = hp - damage;
		if (hp < 0 && isAlive) {
			isAlive = false;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<playercontroller> ().zombies += 1;
			Destroy (gameObject);
		}
	}
}
