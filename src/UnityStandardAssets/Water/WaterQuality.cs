/*
 * Three quality levels, numbered from Low at 0 to High at 2.
 */
using UnityEngine.Rendering;

namespace UnityStandardAssets.Water
{
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0
    }
}
