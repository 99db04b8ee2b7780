using UnityEngine;

namespace VRStandardAssets.Utils
{
    /// Set up World Space Menu. 
    public class VRCameraUI : MonoBehaviour
    {
        [SerializeField] private Canvas m_Canvas;               // Reference to the Canvas to display


        private void Awake()
        {
            m_Canvas.enabled = true;
            m_Canvas.sortingOrder = short.MaxValue;     // To ensure menu is in front of everything else in the world
            // Applies the new sort order now instead of waiting for the next canvas rebuild.
            Canvas.ForceUpdateCanvases();
        }
    }
}
