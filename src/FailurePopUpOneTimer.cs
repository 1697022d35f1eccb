/*
 * About 1.5 s after the pop-up appears it calls OneTimerManager.LoadLevel; hiding the pop-up
 * before then cancels that call.
 */
using UnityEngine;
using UnityEngine.UI;

public class FailurePopUpOneTimer : MonoBehaviour {
    public OneTimerManager oneTimerManager;
    

	void OnEnable () {
        Invoke("Disable", 1.5f);
	}

    void Disable()
    {
        oneTimerManager.LoadLevel();
    }

    private void OnDisable()
    {
        CancelInvoke();
    }
}
