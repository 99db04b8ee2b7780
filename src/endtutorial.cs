/*
 * Ends the tutorial: Damage activates the first zombie groups, Update then activates the rest on a
 * frame schedule, and the controller scene loads once no object tagged end remains.
 */
using UnityEngine;

public class endtutorial : MonoBehaviour {
	public GameObject zombies;
	public GameObject zombies1;
	public GameObject zombies2;
	public GameObject zombies3;
	public GameObject zombies4;
	public GameObject zombies5;
	public GameObject zombies6;
	public GameObject zombies7;
	int timer;
	void Damage(float damage)
	{
		zombies6.active = true;
		zombies.active = true;

	}
	// Use this for initialization
	void Start () {
		// Start hides zombies so that the schedule in Update waits until Damage activates it.
		zombies.active = false;
		timer = 0;

	
	}
	
	// Update is called once per frame
	void Update () {
		if (zombies.active == true) {
			// timer counts frames, so the groups appear at frames 10 to 60 and the real timing
			// depends on frame rate.
			timer++;
			if(timer ==  10){
				zombies1.active = true;
			}
			if(timer ==  20){
				zombies2.active = true;
			}
			if(timer ==  30){
				zombies3.active = true;
			}
			if(timer ==  40){
				zombies4.active = true;
			}
			if(timer ==  50){
				zombies5.active = true;
			}

			if(timer ==  60){
				zombies7.active = true;
			}

			print (GameObject.FindGameObjectWithTag ("end"));
			if (GameObject.FindGameObjectWithTag ("end") == null) {
				
				UnityEngine.SceneManagement.SceneManager.LoadScene ("controller");
				print ("END TUTORIAL asdf");
			}
		}

		
		}
	}
