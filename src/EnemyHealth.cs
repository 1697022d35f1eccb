using UnityEngine;

/// <summary>
/// An enemy's hit points. Damage sends Hurt; the killing blow sends Death, counts the kill and drops
/// teeth (tanks also fangs) and, by chance, ammo, a health pack or a shield.
/// </summary>
public class EnemyHealth : MonoBehaviour {

	public float maxHP = 100f;
	public float HP;
	public bool dead;
	public bool tank;

	[Header ("Drop chances (percent)")]
	public float ammoChance = 30f;
	public float healthChance = 10f;
	public float shieldChance = 5f;

	GameManager gameManager;
	PickUpManager pickUpManager;

	void Awake () {
		gameManager = GameObject.FindWithTag ("GameManager").GetComponent<GameManager> ();
		pickUpManager = GameObject.FindWithTag ("UI").GetComponent<PickUpManager> ();
	}

	void OnEnable () {
		HP = maxHP;
		dead = false;
	}

	public void ApplyDamage (float damage) {
		if (dead) {
			return;
		}
		HP -= damage;
		SendMessage ("Hurt", SendMessageOptions.DontRequireReceiver);
		if (HP <= 0f) {
			HP = 0f;
			dead = true;
			SendMessage ("Death", SendMessageOptions.DontRequireReceiver);
			gameManager.KilledAnEnemy ();
			Drops ();
		}
	}

	void Drops () {
		Drop (pickUpManager.GetTeethParticles ());
		if (UpgradesManager.doubleTeethOn) {
			Drop (pickUpManager.GetTeethParticles ());
		}
		if (tank) {
			Drop (pickUpManager.GetFangParticles ());
		}
		float roll = Random.Range (0f, 100f);
		if (roll < ammoChance) {
			Drop (pickUpManager.GetAmmoParticle ());
		} else if (roll < ammoChance + healthChance) {
			Drop (pickUpManager.GetHealthParticle ());
		} else if (roll < ammoChance + healthChance + shieldChance) {
			Drop (pickUpManager.GetShieldParticle ());
		}
	}

	// The pools may hand back null when full and not allowed to grow.
	void Drop (ParticleSystem ps) {
		if (ps != null) {
			ps.transform.position = transform.position;
			ps.gameObject.SetActive (true);
		}
	}
}
