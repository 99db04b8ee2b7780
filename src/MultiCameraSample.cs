/*
 * Keeps only the selected camera rig active from a list, stepping forward with the right shoulder
 * button and backward with the left, and wrapping at both ends.
 */
using UnityEngine;

public class MultiCameraSample : MonoBehaviour
{
    public OVRCameraRig[] cameraControllers = new OVRCameraRig[0];
    public int currentController = 0;

    void Start()
    {
        UpdateCameraControllers();
    }

    /// <summary>
    /// Activates the rig at currentController and deactivates the rest. Null slots are skipped, so
    /// an index that points at one leaves no rig active.
    /// </summary>
    void UpdateCameraControllers()
    {
        for (int i=0; i< cameraControllers.Length; ++i)
        {
            if (cameraControllers[i] == null)
                continue;

            cameraControllers[i].gameObject.SetActive(i == currentController);
        }
    }

    void Update()
    {
        if (OVRInput.GetDown(OVRInput.RawButton.RShoulder))
        {
            // With three rigs, index 2 becomes 3 and wraps to 0.
            if (++currentController == cameraControllers.Length)
                currentController = 0;

            UpdateCameraControllers();
        }
        else if (OVRInput.GetDown(OVRInput.RawButton.LShoulder))
        {
            // Index 0 becomes -1 and wraps to the last rig.
            if (--currentController < 0)
                currentController = cameraControllers.Length - 1;

            UpdateCameraControllers();
        }
    }
}
