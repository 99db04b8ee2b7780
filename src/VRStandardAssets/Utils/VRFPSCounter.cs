using UnityEngine;
using UnityEngine.UI;

namespace VRStandardAssets.Utils
{
    public class VRFPSCounter : MonoBehaviour
    {
        private float m_DeltaTime;                          // Delta time determining how frequently the fps should update.
        private Text m_Text;                                // Reference to this example's text component
        /// <summary>
        /// Each frame moves the average 10% of the way toward the newest frame time.
        /// </summary>
        private const float k_SmoothingCoef = 0.1f;         // How much to smooth out the result.
        

        private void Start()
        {
            m_Text = GetComponent<Text> ();
        }


        private void Update()
        {
            // Get smooth fps.
            m_DeltaTime += (Time.deltaTime - m_DeltaTime) * k_SmoothingCoef;

            // Show fps.
            float fps = 1f / m_DeltaTime;
            // The average starts at zero, so early readings run high: a 20 ms first frame averages
            // 2 ms and shows 500 fps.
            m_Text.text = Mathf.FloorToInt(fps) + " fps";

            // show fps toggle - toggle the visibility based upon the key press.
            if (Input.GetKeyDown (KeyCode.F))
            {
                m_Text.enabled = !m_Text.enabled;
            }
        }
    }
}
