/*
 * An asset that holds a serialized list of dance name strings.
 */
using UnityEngine;

[System.Serializable]
public class AllDanceNames : ScriptableObject
{
    public string[] danceName;
}
