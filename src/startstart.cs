/*
 * On a Damage message, narrows whichever of the two cameras is enabled to the Ladder layer, shows
 * the loading object and loads the controller scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class startstart : MonoBehaviour {

    public GameObject Level1;
    public GameObject Level2;
    public GameObject load;
    public Camera cam;
    public Camera cam2;

    void Start () {

    }

	public void Damage(float damage)
    {
        if (cam.enabled == true){
            cam.cullingMask = 1 << LayerMask.NameToLayer("Ladder");
        }
        if (cam2.enabled == true)
        {
            cam2.cullingMask = 1 << LayerMask.NameToLayer("Ladder");
        }
        load.SetActive(true);
        SceneManager.LoadScene("controller");
    }
}
