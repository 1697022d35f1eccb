using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One weapon the player can hold. A gun shoots along the player's facing at its rate while its
/// magazine lasts and reloads from its ammo; a melee weapon swings its MeleeDamage colliders; an
/// explosive damages every enemy near where it lands. Damage grows with the weapon's saved level and
/// the ammo carried with the pocket upgrade.
/// </summary>
public class ManoWeaponScript : MonoBehaviour {

	[Header ("Save")]
	public string weaponKey;
	public string weaponName;
	public bool starter;
	public int level = 1;

	[Header ("Kind")]
	public bool Melee;
	public bool Explosive;

	[Header ("Damage")]
	public float damage = 20f;
	public float damagePerLevel = 5f;
	public float currentDamage;
	public float range = 30f;
	public float explosionRadius = 4f;
	public LayerMask hitMask = Physics.DefaultRaycastLayers;
	public float shotHeight = 1f;

	[Header ("Rate")]
	public float fireRate = 0.3f;
	public float reloadTime = 1.5f;
	public float swingTime = 0.3f;

	[Header ("Ammo")]
	public int magazineSize = 10;
	public int bulletsInMag;
	public int ammo;
	public int startAmmo = 30;
	public int ammoPerPocketLevel = 10;
	public int ammoDrop = 10;
	public bool reloading;
	public GameObject maggazine;
	public Text ammoText;

	[Header ("Melee")]
	public MeleeDamage[] meleeColliders = new MeleeDamage[0];

	[HideInInspector]
	public bool firing;

	Transform player;
	InGameStarManager inGameStarManager;
	float nextFire;
	bool setUp;

	/// <summary>
	/// Called by WeaponMainScript's Awake for every slot, so ammo drops reach weapons not yet held.
	/// </summary>
	public void SetUp () {
		if (setUp) {
			return;
		}
		setUp = true;
		player = GameObject.FindWithTag ("Player").transform;
		inGameStarManager = GameObject.FindWithTag ("GameManager").GetComponent<GameManager> ().inGameStarManager;

		if (SaveLoadManager.Exists (weaponKey + "Level")) {
			level = SaveLoadManager.LoadInt (weaponKey + "Level");
		}
		currentDamage = damage + damagePerLevel * (level - 1);

		int pocket = 0;
		if (SaveLoadManager.Exists ("PocketUpgrade")) {
			pocket = SaveLoadManager.LoadInt ("PocketUpgrade");
		}
		ammo = startAmmo + ammoPerPocketLevel * pocket;
		bulletsInMag = Mathf.Min (magazineSize, ammo);
		ammo -= bulletsInMag;

		for (int i = 0; i < meleeColliders.Length; i++) {
			meleeColliders [i].Damage = currentDamage;
			meleeColliders [i].gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Same keys as the shop's WeaponINFO: key + "Level", key + "Unlocked"; a starter needs no key.
	/// </summary>
	public bool IsUnlocked () {
		return starter || (SaveLoadManager.Exists (weaponKey + "Unlocked") && SaveLoadManager.LoadBool (weaponKey + "Unlocked"));
	}

	void OnEnable () {
		SetUp ();
		UpdateUI ();
	}

	void Update () {
		if (!firing || reloading || Time.time < nextFire) {
			return;
		}
		if (Melee) {
			nextFire = Time.time + fireRate;
			Swing ();
		} else if (bulletsInMag > 0) {
			nextFire = Time.time + fireRate;
			Fire ();
		} else if (ammo > 0) {
			Reload ();
		}
	}

	void Swing () {
		for (int i = 0; i < meleeColliders.Length; i++) {
			meleeColliders [i].gameObject.SetActive (true);
		}
		inGameStarManager.MeleeHitStarTracking ();
		Invoke ("EndSwing", swingTime);
	}

	void EndSwing () {
		for (int i = 0; i < meleeColliders.Length; i++) {
			meleeColliders [i].gameObject.SetActive (false);
		}
	}

	void Fire () {
		bulletsInMag--;
		Vector3 origin = player.position + Vector3.up * shotHeight;
		RaycastHit hit;
		bool hitSomething = Physics.Raycast (origin, player.forward, out hit, range, hitMask);

		if (Explosive) {
			Vector3 point = hitSomething ? hit.point : origin + player.forward * range;
			GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Enemy");
			for (int i = 0; i < enemies.Length; i++) {
				if (Vector3.Distance (enemies [i].transform.position, point) <= explosionRadius) {
					enemies [i].SendMessage ("ApplyDamage", currentDamage, SendMessageOptions.DontRequireReceiver);
					enemies [i].SendMessage ("BulletHurtPush", SendMessageOptions.DontRequireReceiver);
				}
			}
			inGameStarManager.BombUsedStarTracking ();
		} else {
			if (hitSomething) {
				GameObject target = hit.collider.gameObject;
				if (target.CompareTag ("Tvoros")) {
					target.SendMessage ("ApplyBulletDamage", currentDamage, SendMessageOptions.DontRequireReceiver);
				} else {
					target.SendMessage ("ApplyDamage", currentDamage, SendMessageOptions.DontRequireReceiver);
					if (target.CompareTag ("Enemy")) {
						target.SendMessage ("BulletHurtPush", SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			inGameStarManager.GunShotStarTracking ();
		}

		if (bulletsInMag == 0 && ammo > 0) {
			Reload ();
		}
		UpdateUI ();
	}

	void Reload () {
		reloading = true;
		if (maggazine != null) {
			maggazine.SetActive (false);
		}
		// Invoke goes on while the weapon is put away, so a reload is never left half done.
		Invoke ("Reloaded", reloadTime);
	}

	void Reloaded () {
		int taken = Mathf.Min (magazineSize - bulletsInMag, ammo);
		bulletsInMag += taken;
		ammo -= taken;
		reloading = false;
		if (maggazine != null) {
			maggazine.SetActive (true);
		}
		UpdateUI ();
	}

	/// <summary>
	/// Adds this weapon's drop of ammo, twice with the one-day double-ammo boost, and returns the notice.
	/// </summary>
	public string ReAmmoFromAmmoDrop () {
		SetUp ();
		int amount = ammoDrop;
		if (UpgradesManager.doubleAmmoOn) {
			amount *= 2;
		}
		ammo += amount;
		if (bulletsInMag == 0 && !reloading) {
			Reload ();
		}
		return weaponName + " +" + amount;
	}

	/// <summary>
	/// Only the weapon in hand writes the text; a melee weapon shows no numbers.
	/// </summary>
	public void UpdateUI () {
		if (gameObject.activeInHierarchy) {
			ammoText.text = Melee ? "" : bulletsInMag + " / " + ammo;
		}
	}
}
