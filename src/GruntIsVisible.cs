/*
 * Every 2 s, copies whether this renderer is visible to any camera into the parent GruntAI, and
 * stops polling once it is dead. The reference is set in Start, which runs before the first read
 * because that read comes after the 2 s wait.
 */
using System.Collections;
using System.Collections.Generic;
using MovementEffects;
using UnityEngine;

public class GruntIsVisible : MonoBehaviour {

    GruntAI ai;
    IEnumerator<float> visibility;

    public void Start()
    {
        ai = gameObject.GetComponentInParent<GruntAI>();
    }

    void OnEnable()
    {
        visibility = Timing.RunCoroutine(_Visibility());
    }

    void OnDisable()
    {
        Timing.KillCoroutines(visibility);
    }

    IEnumerator<float> _Visibility()
    {
        while (true)
        {
            yield return Timing.WaitForSeconds(2);

            if (GetComponent<Renderer>().isVisible)
            {
                ai.isVisible = true;
            }
            else
            {
                ai.isVisible = false;
            }

            if (ai.dead)
            {
                yield break;
            }
        }
        
    }

}
