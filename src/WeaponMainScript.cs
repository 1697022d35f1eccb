using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's eight weapon slots, the ammo-type lists of slot numbers (kept to unlocked weapons),
/// the weapon in hand and the shoot button's start and stop.
/// </summary>
public class WeaponMainScript : MonoBehaviour {

	public ManoWeaponScript Slot1;
	public ManoWeaponScript Slot2;
	public ManoWeaponScript Slot3;
	public ManoWeaponScript Slot4;
	public ManoWeaponScript Slot5;
	public ManoWeaponScript Slot6;
	public ManoWeaponScript Slot7;
	public ManoWeaponScript Slot8;

	[Header ("Slot numbers by ammo type")]
	public List<int> pistols = new List<int> ();
	public List<int> rifles = new List<int> ();
	public List<int> shotguns = new List<int> ();
	public List<int> explosives = new List<int> ();

	public ManoWeaponScript currentWeaponInHands;
	public PlayerMovementNew playerMovement;
	public bool shooting;

	static WeaponMainScript instance;

	void Awake () {
		instance = this;
		pistols.RemoveAll (Locked);
		rifles.RemoveAll (Locked);
		shotguns.RemoveAll (Locked);
		explosives.RemoveAll (Locked);

		for (int i = 1; i <= 8; i++) {
			ManoWeaponScript slot = GetSlot (i);
			if (slot != null) {
				slot.SetUp ();
				slot.gameObject.SetActive (slot == currentWeaponInHands);
			}
		}
	}

	bool Locked (int slot) {
		return !GetSlot (slot).IsUnlocked ();
	}

	ManoWeaponScript GetSlot (int slot) {
		switch (slot) {
		case 1: return Slot1;
		case 2: return Slot2;
		case 3: return Slot3;
		case 4: return Slot4;
		case 5: return Slot5;
		case 6: return Slot6;
		case 7: return Slot7;
		case 8: return Slot8;
		}
		return null;
	}

	/// <summary>
	/// 1 pistol, 2 rifle, 3 shotgun, 4 explosive, picked at random among the non-empty lists; 0 when
	/// all are empty.
	/// </summary>
	public static int GetRandomWeaponType () {
		if (instance == null) {
			return 0;
		}
		List<int> types = new List<int> ();
		if (instance.pistols.Count > 0) types.Add (1);
		if (instance.rifles.Count > 0) types.Add (2);
		if (instance.shotguns.Count > 0) types.Add (3);
		if (instance.explosives.Count > 0) types.Add (4);
		if (types.Count == 0) {
			return 0;
		}
		return types [Random.Range (0, types.Count)];
	}

	/// <summary>
	/// 0 starts using the weapon in hand and slows the walk; 1 stops it.
	/// </summary>
	public void Shoot (int state) {
		shooting = state == 0;
		currentWeaponInHands.firing = shooting;
		playerMovement.MakeMovementSlower (state);
	}

	/// <summary>
	/// A weapon button of the in-game scroll: puts the current weapon away and takes slot nr, if bought.
	/// </summary>
	public void ChangeWeapon (int slot) {
		ManoWeaponScript next = GetSlot (slot);
		if (!next.IsUnlocked ()) {
			return;
		}
		currentWeaponInHands.firing = false;
		currentWeaponInHands.gameObject.SetActive (false);
		currentWeaponInHands = next;
		next.gameObject.SetActive (true);
		next.firing = shooting;
	}
}
