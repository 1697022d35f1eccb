/*
 * Moves this object down at Speed units per second and destroys it after Alive seconds; once Stop
 * is set it instead eases toward its local origin by stopSpeed each step and never expires.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpinMano : MonoBehaviour
{
    public float Alive, stopSpeed = 10;
    float timer;
    public bool Stop;
    public int Speed = 800;
    void FixedUpdate()
    {
        if (Stop == true)
        {            
            transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(0, 0, 0), stopSpeed * Time.deltaTime);
            
        }
        else
        {            
            transform.Translate(-Vector3.up * Time.deltaTime * Speed);
            timer += Time.deltaTime;
            if (timer > Alive)
            {
                Destroy(gameObject);
            }
        }
    }
}
