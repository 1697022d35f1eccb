/*
 * Start has an empty body, so this component runs no code.
 */
using UnityEngine;

public class UnityAnalyticsIntegration : MonoBehaviour
{
    void Start()
    {

    }
}
