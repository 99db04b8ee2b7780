using UnityEngine;
using UnityEngine.VR;

namespace VRStandardAssets.Utils
{
    public class VRTrackingReset : MonoBehaviour
    {
        /// <summary>
        /// Unity calls this with true on pause and false on resume; both recenter.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {
            // Reset the pose whenever the application is paused or unpaused.
            InputTracking.Recenter();
        }
    }
}
