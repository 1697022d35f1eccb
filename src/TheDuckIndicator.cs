/*
 * While active, plays the DuckEatsCrumb animation every 10 s; each call schedules the next one.
 */
using MovementEffects;
using UnityEngine;

public class TheDuckIndicator : MonoBehaviour {

    private Animation anim;

    private void Awake()
    {
        anim = GetComponent<Animation>();

    }

    private void OnEnable()
    {
        Invoke("DuckEatsBait", 10f);

    }

    void DuckEatsBait()
    {
        anim.Play("DuckEatsCrumb");
        Invoke("DuckEatsBait", 10f);
    }
}
