/*
 * On a Damage message, narrows the camera to the Ladder layer, shows loading and loads the
 * controllertutorial scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class starttutorial : MonoBehaviour {

    public GameObject load;
    public Camera cam;

    void Start () {

    }

    public void Damage(float damage)
    {
        cam.cullingMask = 1 << LayerMask.NameToLayer("Ladder");
        load.SetActive(true);
        SceneManager.LoadScene("controllertutorial");
    }
}
