/*
 * Holds the list of plant transforms that GruntAI searches for targets. SendToGameManager calls
 * GameManager.CheckPlants one second later rather than immediately.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlantTransforms : MonoBehaviour
{
    GameManager gameManager;

    public List<Transform> PlantTransformLists;

    void Awake()
    {
        gameManager = GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
    }

    public void SendToGameManager()
    {
        Invoke("Send",1);
    }

    void Send()
    {
        gameManager.CheckPlants();
    }

}
