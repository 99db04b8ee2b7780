/*
 * Keeps one VRDeviceManager alive across scene loads and turns VR rendering on at that object's
 * render scale when it wakes. The static accessor and Awake both fill the shared instance, so
 * whichever runs first claims it.
 */
using UnityEngine;
using UnityEngine.VR;

namespace VRStandardAssets.Utils
{
    public class VRDeviceManager : MonoBehaviour
    {
        private static VRDeviceManager s_Instance;              // Persistent instance for holding device manager and its attributes.
        [SerializeField] private float m_RenderScale = 1.4f;    // Renderscale to use for the VR device.

        public static VRDeviceManager Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = FindObjectOfType<VRDeviceManager>();
                    DontDestroyOnLoad(s_Instance.gameObject);
                }

                return s_Instance;
            }
        }


        private void Awake()
        {
            if (s_Instance == null)
            {
                s_Instance = this;
                DontDestroyOnLoad(this);
            }
            else if (this != s_Instance)
            {
                // A later copy removes its whole GameObject, not only this component, so one
                // manager remains across scenes.
                Destroy(gameObject);
            }

            SetupVR();
        }


        private void SetupVR()
        {
            VRSettings.enabled = true; // Enable VR playback.
            VRSettings.renderScale = m_RenderScale;
        }
    }
}
