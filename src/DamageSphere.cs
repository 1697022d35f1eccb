using UnityEngine;

/// <summary>
/// An enemy's damage pulse: the enemy switches this trigger's object on and off, and each time it
/// touches a plant, a fence or the player that one takes damage.
/// </summary>
public class DamageSphere : MonoBehaviour {

	public int plantDamage = 10;
	public float fenceDamage = 10f;
	public float playerDamage = 10f;

	void OnTriggerEnter (Collider other) {
		if (other.CompareTag ("ZombieEat") || other.CompareTag ("Uzimtas")) {
			other.SendMessage ("TakeDamagePlantsW", plantDamage, SendMessageOptions.DontRequireReceiver);
		} else if (other.CompareTag ("Tvoros")) {
			other.SendMessage ("TakeDamageTvorosNoAnim", fenceDamage, SendMessageOptions.DontRequireReceiver);
		} else if (other.CompareTag ("Player")) {
			other.SendMessage ("TakeDamage", playerDamage, SendMessageOptions.DontRequireReceiver);
		}
	}
}
