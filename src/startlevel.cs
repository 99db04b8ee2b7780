/*
 * Turns a Damage message into a scene change: it shows the loading object, then loads the
 * controller scene after one half-second wait.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class startlevel : MonoBehaviour {

    public GameObject load;
    float x;
    public Camera cam;
    // Use this for initialization
    void Start () {
        x = 0;
    }

    // Update is called once per frame
    void Update () {
    }

    void Damage(float damage)
    {
        // Cull every layer but Ladder while loading.
        cam.cullingMask = 1 << LayerMask.NameToLayer("Ladder");
        load.SetActive(true);
        StartCoroutine("start");
    }

    IEnumerator start()
    {
        while (x == 0)
        {
            x++;
            yield return new WaitForSeconds(0.5f);
        }
        SceneManager.LoadScene("controller");
    }
}
