using UnityEngine;

/// <summary>
/// The trigger a melee weapon swings: an enemy's body (not a grunt's reach trigger) it enters is
/// damaged and staggered. Fist kills are counted for the day's task.
/// </summary>
public class MeleeDamage : MonoBehaviour {

	public float Damage = 20f;
	public bool fists;

	InGameStarManager inGameStarManager;

	void Awake () {
		inGameStarManager = GameObject.FindWithTag ("GameManager").GetComponent<GameManager> ().inGameStarManager;
	}

	void OnTriggerEnter (Collider other) {
		if (other.CompareTag ("Enemy") && !other.isTrigger) {
			EnemyHealth enemyHealth = other.GetComponent<EnemyHealth> ();
			bool wasAlive = enemyHealth != null && !enemyHealth.dead;
			other.SendMessage ("ApplyDamage", Damage, SendMessageOptions.DontRequireReceiver);
			other.SendMessage ("MeleeHurt", SendMessageOptions.DontRequireReceiver);
			if (fists && wasAlive && enemyHealth.dead) {
				inGameStarManager.killedWithFists++;
			}
		}
	}
}
