/*
 * Plays the DucksSkPop animation when PlayDuckSkaiciausAnim is called.
 */
using UnityEngine;

public class DucksBiggerAnim : MonoBehaviour {

    public Animation anim;

	public void PlayDuckSkaiciausAnim()
    {
        anim.Play("DucksSkPop");
    }
}
