/*
 * On each enable, picks a random mesh and stores its index as version, which GruntAI uses to
 * choose attack and eat clips. It also mirrors the model and health bar on the X axis with a 50%
 * chance, since Random.Range(0, 2) returns 0 or 1.
 */
using UnityEngine;

public class GruntVersionControl : MonoBehaviour {

    public GruntAI AI;
    [Header("Type")]
    public int version;
    public bool reversed;

    [Header("Meshes")]
    public SkinnedMeshRenderer meshRenderer;
    public Mesh[] meshes;

    [Header("Transform")]
    public Transform gruntTransform;

    [Header("Stuff")]
    public Transform healthBar;

    void OnEnable()
    {
        version = Random.Range(0, meshes.Length);
        meshRenderer.sharedMesh = meshes[version];

        int rand = Random.Range(0, 2);
        if (rand == 0)
        {
            gruntTransform.localScale = new Vector3(-1, 1, 1);
            healthBar.localScale = new Vector3(-1, 1, 1);
            reversed = true;
        }
        else
        {
            gruntTransform.localScale = new Vector3(1, 1, 1);
            healthBar.localScale = new Vector3(1, 1, 1);
            reversed = false;
        }
    }

}
