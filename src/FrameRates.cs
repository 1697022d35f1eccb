using UnityEngine;

public class FrameRates : MonoBehaviour
{
    private void Awake()
    {
        // Limits the game to 60 frames per second, the cap Unity applies on mobile when it is told
        // nothing.
        Application.targetFrameRate = 60;
    }
}
