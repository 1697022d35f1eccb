/*
 * Fades the money display in, holds it for visibleTime seconds, fades it out and then deactivates
 * the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InGameMoneyDisplayFader : MonoBehaviour {

    public CanvasGroup canvasGroup;
    public Text amountText;
    public float visibleTime = 1.0f;
    

    private void OnEnable()
    {
        StartCoroutine("Appear");

       

    }

    private void OnDisable()
    {
        // Cancels a pending TeethTransisition call; Unity stops this object's coroutines itself
        // when the object is deactivated.
        CancelInvoke();
    }

    IEnumerator Appear()
    {
        
        float progress = 0.0f;
        // Alpha rises by 0.12 every 0.03 s; nine steps pass 1.0 (9 × 0.12 = 1.08), so the fade
        // takes about 0.27 s, and it starts from whatever alpha the group already has.
        var increment = 0.12f / 1.0f;
        while (progress < 1.0f)
        {
            canvasGroup.alpha += increment;
            progress += increment;
            yield return new WaitForSeconds(0.03f);
        }

        if (gameObject.activeSelf)
        {
            Invoke("TeethTransisition", visibleTime);
        }
        
    }

    void TeethTransisition()
    {
        if (gameObject.activeSelf)
        {
            StartCoroutine("DisapearTeeths");
        }
        
    }

    IEnumerator DisapearTeeths()
    {
        float progress = 1.0f;
        var increment = 0.12f / 1.0f;
        // Counts down through the same nine steps before deactivating the object.
        while (progress > 0)
        {
            canvasGroup.alpha -= increment;
            progress -= increment;
            yield return new WaitForSeconds(0.03f);
        }

        gameObject.SetActive(false);
    }


}
