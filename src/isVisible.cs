/*
 * Every 2 s, copies whether this renderer is visible to any camera into the parent TankAI's
 * isVisible, and stops polling once its dead flag is set. The reference is set in Start, before
 * the first read after the wait.
 */
using System.Collections;
using System.Collections.Generic;
using MovementEffects;
using UnityEngine;

public class isVisible : MonoBehaviour {

    TankAI ai;
    IEnumerator<float> visibility;

    public void Start()
    {
        ai = gameObject.GetComponentInParent<TankAI>();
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
