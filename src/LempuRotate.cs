/*
 * Sways a light by easing its rotation toward a random target and picking a new target every
 * nextRotateTime seconds. X angles come from minRotateX..maxRotateX and Z angles from
 * minRotateY..maxRotateY. Both use the integer Random.Range, so the max value is never chosen.
 */
using UnityEngine;

public class LempuRotate : MonoBehaviour
{
    public float rotationSpeed = 1f;
    public float nextRotateTime = 1f;


    public int minRotateX;
    public int maxRotateX;
    public int minRotateY;
    public int maxRotateY;
    private Quaternion newRotation;

    private float timerr;
    
    void Start()
    {
        newRotation = Quaternion.Euler(Random.Range(minRotateX, maxRotateX), 0, Random.Range(minRotateY, maxRotateY));
    }

    // Update is called once per frame
    void Update()
    {
        // Lerp with t = speed × deltaTime covers a fixed fraction of the remaining angle each
        // frame, so movement slows near the target.
        transform.rotation = Quaternion.Lerp(transform.rotation, newRotation, rotationSpeed * Time.deltaTime);

        timerr += Time.deltaTime;
        // Strictly greater than, so the new target comes on the first frame after the timer passes
        // nextRotateTime; the timer then restarts from zero.
        if (nextRotateTime < timerr)
        {
            newRotation = Quaternion.Euler(Random.Range(minRotateX, maxRotateX), 0, Random.Range(minRotateY, maxRotateY));
            timerr = 0;
        }           
    }
}
