/*
 * Waits one frame plus a configurable delay after start, then loads the named scene and logs how
 * long the load call took in real time.
 */
using UnityEngine;
using System.Collections;

public class StartupSample : MonoBehaviour
{

    public string sceneToLoad = string.Empty;
    public float delayBeforeLoad = 0.0f;

    void Start()
    {
        StartCoroutine(DelayedSceneLoad());
    }

    IEnumerator DelayedSceneLoad()
    {
        // Waiting a frame first lets the scene finish starting up before the delay begins.
        yield return 0;
        yield return new WaitForSeconds(delayBeforeLoad);
        Debug.Log("[LoadLevel] " + sceneToLoad + " Time: " + Time.time);
        // Real time is used here because it is unaffected by the time scale.
        float startTime = Time.realtimeSinceStartup;
        Application.LoadLevel(sceneToLoad);
        Debug.Log("[SceneLoad] Completed: " + ((Time.realtimeSinceStartup - startTime).ToString("F2")) + " sec(s)");
    }
}
