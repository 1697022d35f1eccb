/*
 * Keeps the player's health, a timed shield that blocks all damage, and the static isDead flag
 * shared by every instance. Damage, death and revival are reported to GameManager and its star
 * manager.
 */
using UnityEngine;

/// <summary>
/// The player's health, shield, death and revival.
/// </summary>
public class PlayerHealth : MonoBehaviour {

	public static bool isDead;

	public float startingHealth = 100f;
	public float currentHealth;
	public float healthPackAmount = 30f;
	public float shieldDuration = 10f;
	public bool shielded;

	GameManager gameManager;

	void Awake () {
		isDead = false;
		currentHealth = startingHealth;
		gameManager = GameObject.FindWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void TakeDamage (float amount) {
		// While dead or shielded, nothing is subtracted or tracked, so death is reported only once
		// until RevivePlayer.
		if (isDead || shielded) {
			return;
		}
		currentHealth -= amount;
		gameManager.inGameStarManager.DamageStarTracking ();
		if (currentHealth <= 0f) {
			currentHealth = 0f;
			isDead = true;
			gameManager.PlayerDied ();
			gameManager.Chance ();
		}
	}

	public void PickedUpHealthPickUp () {
		// Capped at startingHealth: with 85 health and a 30 pack, the result is 100, not 115.
		currentHealth = Mathf.Min (currentHealth + healthPackAmount, startingHealth);
	}

	public void ApplyShield () {
		shielded = true;
		// Cancelling first restarts the timer on a second pickup, so an earlier ShieldOff cannot
		// end the new shield early.
		CancelInvoke ("ShieldOff");
		Invoke ("ShieldOff", shieldDuration);
	}

	void ShieldOff () {
		shielded = false;
	}

	public void RevivePlayer () {
		currentHealth = startingHealth;
		isDead = false;
		gameManager.PlayerRevived ();
		gameManager.inGameStarManager.ReviveStarTracking ();
	}
}
