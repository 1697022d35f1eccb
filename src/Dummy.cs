/*
 * Writes each damage value it receives to the Unity console.
 */
using UnityEngine;

public class Dummy : MonoBehaviour 
{
    public void ApplyDamage(float damage)
    {
        print(damage);
    }
}
