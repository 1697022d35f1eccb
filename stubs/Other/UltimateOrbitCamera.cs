// Stand-in for the UltimateOrbitCamera package: only the touch fields the scripts write.
using UnityEngine;

public class UltimateOrbitCamera : MonoBehaviour
{
    public float touchx;
    public float touchy;
    public float Pinch;
}
