/*
 * Plays the MeniuButtonAppear animation once when the object wakes.
 */
using UnityEngine;

public class MeniuButtonAppear : MonoBehaviour
{

    private void Awake()
    {
        GetComponent<Animation>().Play("MeniuButtonAppear");
    }

}
