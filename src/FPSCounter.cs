/*
 * Shows a smoothed frame rate and frame time in a Text, refreshed every 0.2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

//Just copy this script into your project and attach to any GameObject.
public class FPSCounter : MonoBehaviour
{
    float deltaTime = 0.0f;
    public Text Fps;

    private float msec;
    private float fps;

    private void Start()
    {
        InvokeRepeating("FpsDisplay", 0f, 0.2f);
    }

    private void OnEnable()
    {
        Fps.text = "FPS 61 (16.5 ms)";
    }

    void FpsDisplay()
    {
        // While the time scale is zero, the label keeps its last text.
        if (Time.timeScale != 0f)
        {
            Fps.text = "FPS " + fps.ToString("F1") + " (" + msec.ToString("F1") + " ms)";
        }
    }

    void Update()
    {
        // This is an exponential moving average: each frame moves the estimate 10% toward the
        // latest delta, so one slow frame barely shifts it.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    private void OnGUI()
    {
        msec = deltaTime * 1000.0f;
        fps = 1.0f / deltaTime;
    }
}
