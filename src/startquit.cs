/*
 * On a Damage message, narrows the camera to the Ladder layer, shows the loading object and loads
 * the upgrades scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class startquit : MonoBehaviour {

    public GameObject upgrades;
    public GameObject load;
    public Camera cam;

    void Start () {


    }

    public void Damage(float damage)
    {
        cam.cullingMask = 1 << LayerMask.NameToLayer("Ladder");
        load.SetActive(true);
        SceneManager.LoadScene("upgrades");
    }
}
