/*
 * Averages frames per second over windows of just over half a second of unscaled time. When
 * toggled on with F, it shows the figure with the quality level index appended, colored by how
 * close it is to 60.
 */
using UnityEngine;
using UnityEngine.UI;
public class TextFPSCounter : MonoBehaviour
{
    public UnityEngine.UI.Text text;
    public bool show = false;
    private const int targetFPS = 60;
    private const float updateInterval = 0.5f;
    private int framesCount;
    private float framesTime;

    void Start()
    {
        if (text == null)
            text = GetComponent<UnityEngine.UI.Text>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F))
            show = !show;

        framesCount++;
        // Unscaled time keeps the reading correct when Time.timeScale changes.
        framesTime += Time.unscaledDeltaTime;

        if (framesTime > updateInterval)
        {
            if (text != null)
            {
                if (show)
                {
                    float fps = framesCount / framesTime;
                    text.text = string.Format("{0:F2} FPS", fps) + QualitySettings.GetQualityLevel();
                    // Above 55 fps is green, above 30 is yellow and anything lower is red, so 45
                    // fps shows yellow.
                    text.color = fps > targetFPS - 5 ? Color.green : (fps > targetFPS / 2 ? Color.yellow : Color.red);
                }
                else
                {
                    text.text = string.Empty;
                }
            }
            // The counters reset even while hidden, so turning the display on starts from a fresh
            // window.
            framesCount = 0;
            framesTime = 0;
        }
    }
}
