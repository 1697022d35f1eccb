using UnityEngine;

public class FrameRates : MonoBehaviour
{
    private void Awake()
    {
        // Asks for 60 frames per second; on mobile Unity otherwise runs at 30.
        Application.targetFrameRate = 60;
    }
}
