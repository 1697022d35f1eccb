/*
 * Each time this object is enabled, it registers itself as the weapon script's magazine.
 */
using UnityEngine;

public class MaggazineGoesToScript : MonoBehaviour {

	public ManoWeaponScript manoWeaponScript;

	void OnEnable () {

		manoWeaponScript.maggazine = gameObject;
	}
}
