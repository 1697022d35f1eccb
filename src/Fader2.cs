using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a full-screen image to black (1) or clear (-1). It counts real time, so it fades while
/// timeScale is 0 too, and it hides the image once clear.
/// </summary>
public class Fader2 : MonoBehaviour
{
    public Image Fader;
    public float fadeSpeed = 1.5f;

    int fadeDir = -1;
    float alpha;
    float lastTime;

    void Awake()
    {
        alpha = Fader.color.a;
        lastTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        float now = Time.realtimeSinceStartup;
        alpha = Mathf.Clamp01(alpha + fadeDir * fadeSpeed * (now - lastTime));
        lastTime = now;

        Color c = Fader.color;
        c.a = alpha;
        Fader.color = c;

        if (fadeDir == -1 && alpha <= 0f)
        {
            Fader.gameObject.SetActive(false);
            enabled = false;
        }
    }

    /// <summary>
    /// Returns the seconds the fade takes from the current alpha.
    /// </summary>
    public float BeginFade(int direction)
    {
        fadeDir = direction;
        lastTime = Time.realtimeSinceStartup;
        return (direction == 1 ? 1f - alpha : alpha) / fadeSpeed;
    }
}
