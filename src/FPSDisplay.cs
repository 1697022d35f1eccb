/*
 * Shows a smoothed frame rate and frame time in a Text. Update keeps an exponential moving average
 * of the frame delta, OnGUI turns it into milliseconds and frames per second, and a repeating call
 * writes the text every 0.2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class FPSDisplay : MonoBehaviour
{
    float deltaTime = 0.0f;
    public Text Fps;

    float msec;
    float fps;
    // Use this for initialization
    void Start()
    {
        InvokeRepeating("FpsDisplay", 0f, 0.2f);
    }

    void OnEnable()
    {
        // Placeholder text shown until the first repeating update writes real numbers.
        Fps.text = "FPS 61 (16.5 ms)";
    }
    void FpsDisplay()
    {
        // Skipped while the game is paused, so the last reading stays on screen.
        if (Time.timeScale != 0)
        {
            Fps.text = "FPS " + fps.ToString("F1") + " (" + msec.ToString("F1") + " ms)";
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Each frame moves the average 10% toward the new delta; a steady 0.02 s frame settles at
        // 20.0 ms and 50.0 FPS.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        msec = deltaTime * 1000.0f;
        fps = 1.0f / deltaTime;
    }
}
