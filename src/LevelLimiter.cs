/*
 * Hides nextButton on enable when gameManager.whichLevel equals maxLevel, so the last level offers
 * no next button.
 */
using UnityEngine;

public class LevelLimiter : MonoBehaviour
{
    public int maxLevel;
    public GameManager gameManager;
    public GameObject nextButton;

    void OnEnable()
    {
        if (gameManager.whichLevel == maxLevel)
        {
            nextButton.SetActive(false);
        }
    }
}
