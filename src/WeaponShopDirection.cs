/*
 * Shows the direction object each time this component is enabled.
 */
using UnityEngine;

public class WeaponShopDirection : MonoBehaviour
{
    public GameManager gameManager;
    public GameObject direction;

    private void OnEnable()
    {
        direction.SetActive(true);
    }
    
}
