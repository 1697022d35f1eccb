/*
 * Builds the day's fighting actors and returns them in a Fight so DayScene and DaySceneUI can wire
 * them further. The ground and camera come first, then the player with movement, sound and health,
 * a repair zone, weapons taken from FarmScene.Weapons plus fists, buttons that call ChangeWeapon
 * by slot, the sticks and shoot button tied to the weapons, the pickup pools on the canvas, and
 * the enemy pools. Physics layers split what collides and what is hit: the player sits on layer 2
 * and the repair zone on layer 1. Small helpers add colliders, images, melee hit boxes, notices,
 * particle templates and animation clips with events.
 */
using CompleteProject;
using Thinksquirrel.Utilities;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>The day's fight: player, camera, weapons, sticks, enemy pools and pickups, as the day scene's inspector holds them.</summary>
public static class DayFight
{
	const int PlayerLayer = 2;   // "Ignore Raycast": the player is not in the way of shots or of the enemies' linecasts
	const int RepairLayer = 1;   // "TransparentFX": the repair zone

	// Called by DayScene.Build after UpgradesManager, GameManager, InGameStarManager, the canvas (tag UI), plants and fences exist.
	public static Fight Build(GameObject canvas, GameManager gameManager, InGameStarManager stars)
	{
		Fight f = new Fight();
		GameObject ground = Kit.Obj("Ground");
		ground.layer = LayerMask.NameToLayer("Shootable");
		// A 200 by 200 slab centred half a unit down, so its top face is at y = 0.
		Box(ground, new Vector3(0, -0.5f, 0), new Vector3(200, 1, 200), false);

		// Camera over the player, looking down at it.
		GameObject cam = Kit.Obj("Main Camera", null, "MainCamera");
		// 14 units up and 8 behind, pitched 60 degrees down; CameraFollow, added below, keeps it
		// on the player.
		cam.transform.position = new Vector3(0, 14, -8);
		cam.transform.rotation = Quaternion.Euler(60, 0, 0);
		f.camera = cam.AddComponent<Camera>();
		CameraShake shake = cam.AddComponent<CameraShake>();

		// The player.
		GameObject p = f.player = Kit.Obj("Player", null, "Player");
		p.layer = PlayerLayer;
		// Centre at 1 with height 2 puts the box's bottom at the player's feet.
		Box(p, new Vector3(0, 1, 0), new Vector3(1, 2, 1), false);
		p.AddComponent<Rigidbody>();
		p.AddComponent<Animator>();
		AudioMana sfx = p.AddComponent<AudioMana>();
		sfx.audioSource = p.AddComponent<AudioSource>();
		sfx.clips = Kit.Clips(12);
		PlayerMovementNew move = f.movement = p.AddComponent<PlayerMovementNew>();
		move.audioMana = sfx;
		move.jumpSpeed = 6f;
		move.groundStart = Kit.Obj("GroundStart", p).transform;
		// The ground check runs from 0.1 above the pivot to 0.2 below it.
		move.groundStart.localPosition = new Vector3(0, 0.1f, 0);
		move.groundedEnd = Kit.Obj("GroundEnd", p).transform;
		move.groundedEnd.localPosition = new Vector3(0, -0.2f, 0);
		// When DayScene.Build calls this, DaySceneUI makes the tutorial only afterwards and sets
		// move.tutorialM itself.
		if (gameManager.tutorial != null) move.tutorialM = gameManager.tutorial.GetComponent<TutorialManagerDay0>();
		f.playerHealth = p.AddComponent<PlayerHealth>();
		Kit.Obj("PickUpAttract", p, "PickUpAttract");
		cam.AddComponent<CameraFollow>().target = p.transform;

		// The repair zone around the player: its layer touches only broken fences (the project's collision matrix).
		GameObject zone = Kit.Obj("RepairZone", p);
		zone.layer = RepairLayer;
		// IgnoreLayerCollision is a global physics setting: layer 1 stops colliding with every
		// layer except Tvora0.
		for (int l = 0; l < 32; l++) if (l != LayerMask.NameToLayer("Tvora0")) Physics.IgnoreLayerCollision(RepairLayer, l);
		// A 3 by 3 trigger around the player.
		Box(zone, new Vector3(0, 1, 0), new Vector3(3, 2, 3), true);
		TvoruRemontas repair = zone.AddComponent<TvoruRemontas>();
		// The repair button calls Press(true) and starts hidden.
		repair.UI = Kit.Btn("RepairButton", canvas, () => repair.Press(true)).gameObject;
		repair.UI.SetActive(false);

		// Weapons: the farm shop's table (same keys), then the fists.
		Text ammoText = Kit.Label("AmmoText", canvas);
		WeaponMainScript weapons = f.weapons = p.AddComponent<WeaponMainScript>();
		weapons.playerMovement = move;
		GameObject hand = Kit.Obj("Hand", p);
		int n = FarmScene.Weapons.Length;
		// One slot per table weapon plus one for the fists, which go last.
		ManoWeaponScript[] slots = new ManoWeaponScript[n + 1];
		for (int i = 0; i <= n; i++)
		{
			// With four table weapons, i = 0 to 3 read the table and i = 4 builds the fists entry.
			FarmScene.WeaponData d = i < n ? FarmScene.Weapons[i] : new FarmScene.WeaponData { Key = "Fists", Name = "Fists", Kind = 0, Starter = true };
			ManoWeaponScript w = slots[i] = Kit.Obj(d.Key, hand).AddComponent<ManoWeaponScript>();
			w.weaponKey = d.Key; w.weaponName = d.Name; w.starter = d.Starter; w.ammoText = ammoText;
			// Kind 0 is melee and kind 4 explosive; kinds 1 to 3 are guns.
			w.Melee = d.Kind == 0; w.Explosive = d.Kind == 4;
			if (d.Kind == 0)
			{
				// Fists deal 10 and other melee weapons deal 30; both swing for 0.2 s with 0.4 s
				// between hits.
				w.fireRate = 0.4f; w.swingTime = 0.2f; w.damage = d.Key == "Fists" ? 10 : 30;
				// Two trigger hit boxes, 0.4 to the left and right of the weapon, 0.9 ahead.
				w.meleeColliders = new[] { Melee("Hit1", w.gameObject, -0.4f), Melee("Hit2", w.gameObject, 0.4f) };
				if (d.Key == "Fists")
				{
					FireFists fire = w.gameObject.AddComponent<FireFists>();
					fire.fire1 = Kit.Hidden("Fire1", w.gameObject); fire.fire2 = Kit.Hidden("Fire2", w.gameObject);
					fire.col1 = w.meleeColliders[0]; fire.col2 = w.meleeColliders[1];
					// The fists also get FireFists, which holds both hit boxes and their two
					// hidden fire objects.
					foreach (MeleeDamage m in w.meleeColliders) m.fists = true;
				}
			}
			else
			{
				// Kind 1 pistol, 2 rifle, 3 shotgun, 4 explosive: damage, rate, magazine, ammo.
				float[] s = new[] { new[] { 20f, 0.3f, 6, 24 }, new[] { 15f, 0.1f, 20, 60 }, new[] { 40f, 0.8f, 4, 16 }, new[] { 80f, 1f, 1, 3 } }[d.Kind - 1];
				// The row is Kind - 1, so a shotgun (kind 3) deals 40, fires every 0.8 s, holds 4
				// and starts with 16. The counts are stored as floats in the array and cast back
				// to int.
				w.damage = s[0]; w.fireRate = s[1]; w.magazineSize = (int)s[2]; w.startAmmo = (int)s[3]; w.reloadTime = 1f;
				w.hitMask = LayerMask.GetMask("Shootable", "Tvoros");   // shots hit enemies and fences only, not crops or trigger volumes
				// Explosives also get range 8 and an ammo drop of 2.
				if (w.Explosive) { w.range = 8; w.ammoDrop = 2; }
				// The line after adds the weapon's 1-based slot number i + 1 to its kind's list,
				// the same numbering ChangeWeapon gets from the buttons below.
				Kit.Obj("Magazine", w.gameObject).AddComponent<MaggazineGoesToScript>().manoWeaponScript = w;
				(d.Kind == 1 ? weapons.pistols : d.Kind == 2 ? weapons.rifles : d.Kind == 3 ? weapons.shotguns : weapons.explosives).Add(i + 1);
			}
		}
		// Pads to eight so Slot1 to Slot8 can be filled: missing slots stay null, and a ninth or
		// later slot would be cut off.
		System.Array.Resize(ref slots, 8);
		weapons.Slot1 = slots[0]; weapons.Slot2 = slots[1]; weapons.Slot3 = slots[2]; weapons.Slot4 = slots[3];
		weapons.Slot5 = slots[4]; weapons.Slot6 = slots[5]; weapons.Slot7 = slots[6]; weapons.Slot8 = slots[7];
		// The first table weapon is in hand at the start, or the fists if the table is empty.
		weapons.currentWeaponInHands = slots[0];

		// The weapon buttons of the in-game scroll: the scroll lists the weapons the save has.
		f.weaponButtons = Kit.Obj("WeaponButtons", canvas);
		for (int i = 0; i <= n; i++)
		{
			// A fresh local for each pass gives every button its own slot; capturing i would hand
			// all buttons its final value.
			int slot = i + 1;
			Kit.Btn("Use" + slots[i].weaponKey, f.weaponButtons, () => weapons.ChangeWeapon(slot));
		}

		// Sticks, jump and shoot buttons.
		f.leftStick = Stick("LeftStickArea", canvas, new Vector3(150, 150, 0));
		Joystick left = Kit.Obj("LeftStick", f.leftStick).AddComponent<Joystick>();
		left.movementRange = 20;
		JoystickLeft leftBack = f.leftStick.AddComponent<JoystickLeft>();
		leftBack.bgImg = f.leftStick.GetComponent<Image>();
		leftBack.joystickImg = Img(left.gameObject);
		JoystickAngle angle = f.leftStick.AddComponent<JoystickAngle>();
		// JoystickAngle reads the knob's transform and turns the player through the movement
		// script.
		angle.target = left.transform; angle.player = p.transform; angle.PlayerMovementNew = move;

		// The right stick sits at (1130,150).
		f.rightStick = Stick("RightStick", canvas, new Vector3(1130, 150, 0));
		MainRightJoystickBack back = f.rightStick.AddComponent<MainRightJoystickBack>();
		Joystick right = Kit.Obj("RightStickKnob", f.rightStick).AddComponent<Joystick>();
		// The right knob reports under its own axis names, apart from the left knob, which keeps
		// its defaults.
		right.movementRange = 20; right.horizontalAxisName = "HorizontalR"; right.verticalAxisName = "VerticalR";
		back.bgImg = f.rightStick.GetComponent<Image>(); back.joystickImg = Img(right.gameObject); back.joystick = right;
		f.rightStick.AddComponent<JoytickBackMano>().joystick = right;
		f.shootButton = Kit.Obj("ShootButton", f.rightStick);
		ShootButtonMano shoot = f.shootButton.AddComponent<ShootButtonMano>();
		// The shoot button and the right stick background hold each other; the line after closes
		// that loop.
		shoot.backjoystick = back; shoot.weaponscript = weapons; shoot.thisB = f.shootButton.AddComponent<Button>();
		back.shootbutton = shoot;
		// The jump button calls the movement's Gravity.
		f.jumpButton = Kit.Btn("JumpButton", canvas, move.Gravity).gameObject;

		// Pickups: the pools on the canvas, their templates and notices.
		PickUpManager pick = f.pickUps = canvas.AddComponent<PickUpManager>();
		// The pickup manager lives on the canvas and is handed to GameManager here.
		gameManager.pickUpManager = pick;
		pick.weaponMainScript = weapons; pick.playerHealth = f.playerHealth; pick.audioMana = sfx;
		pick.teethDisplay = Notice<SimpleMoneyInGameDisplay>(canvas, "Teeth");
		pick.fangsDisplay = Notice<SimpleMoneyInGameDisplay>(canvas, "Fangs");
		pick.ammoDisplay = Notice<SimpleAmmoInGameDisplay>(canvas, "Ammo");
		pick.Pool = Kit.Obj("PickUpPool").transform;
		pick.willGrow = true;
		// Pool sizes for each drop kind.
		pick.teethPSAmount = 10; pick.fangsPSAmount = 3; pick.ammoPSAmount = 3;
		// Teeth drops hold up to 5 particles and fangs drops 1; both are pulled along at speed 8.
		pick.teethPS = Coins("TeethDrop", false, 5); pick.fangsPS = Coins("FangsDrop", true, 1);
		pick.pistolAmmoPS = Drop("PistolAmmoDrop", d => d.pistolAmmo = true);
		pick.rifleAmmoPS = Drop("RifleAmmoDrop", d => d.rifleAmmo = true);
		pick.shotgunAmmoPS = Drop("ShotgunAmmoDrop", d => d.shotGunAmmo = true);
		pick.explosiveAmmoPS = Drop("ExplosiveAmmoDrop", d => d.explosiveAmmo = true);
		pick.healthPackPS = Drop("HealthDrop", d => d.healthPack = true);
		pick.shieldPS = Drop("ShieldDrop", d => d.shield = true);

		// Enemy pools, out of sight until a wave puts them at a spawn point.
		f.grunts = Pool("Grunt", 6, p, false);
		f.exploders = Pool("Exploder", 3, p, false);
		f.tanks = Pool("Tank", 2, p, true);

		// A standing Dummy on the Shootable layer, 8 units behind the origin.
		GameObject dummy = Kit.Obj("Dummy");
		dummy.transform.position = new Vector3(0, 0, -8);
		dummy.layer = LayerMask.NameToLayer("Shootable");
		Box(dummy, new Vector3(0, 1, 0), new Vector3(1, 2, 1), false);
		dummy.AddComponent<Dummy>();
		return f;
	}

	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
	{
		BoxCollider b = go.AddComponent<BoxCollider>();
		b.center = center; b.size = size; b.isTrigger = trigger;
		return b;
	}

	static Image Img(GameObject go)
	{
		// Every stick image is 200 by 200.
		go.AddComponent<RectTransform>().sizeDelta = new Vector2(200, 200);
		return go.AddComponent<Image>();
	}

	static GameObject Stick(string name, GameObject canvas, Vector3 at)
	{
		GameObject go = Kit.Obj(name, canvas);
		Img(go);
		go.transform.position = at;
		return go;
	}

	static MeleeDamage Melee(string name, GameObject weapon, float x)
	{
		GameObject go = Kit.Obj(name, weapon);
		// The hit box sits 0.9 ahead of the weapon, shifted sideways by x.
		go.transform.localPosition = new Vector3(x, 0, 0.9f);
		Box(go, new Vector3(0, 1, 0), new Vector3(1, 2, 1.2f), true);
		return go.AddComponent<MeleeDamage>();
	}

	static T Notice<T>(GameObject canvas, string what) where T : Component
	{
		GameObject box = Kit.Obj(what + "Notice", canvas);
		T display = box.AddComponent<T>();
		Text text = Kit.Label(what + "NoticeText", box);
		GameObject ui = text.gameObject;
		// The display type decides which fields receive the label; the label starts hidden.
		if (display is SimpleMoneyInGameDisplay m) { m.amountTxt = text; m.UIObj = ui; } else if (display is SimpleAmmoInGameDisplay a) { a.text = text; a.UIObj = ui; }
		ui.SetActive(false);
		return display;
	}

	/// <summary>
	/// The particle template starts inactive, with count as its maximum particle number.
	/// </summary>
	static ParticleSystem Coins(string name, bool fangs, int count)
	{
		GameObject go = Kit.Obj(name);
		ParticleSystem ps = go.AddComponent<ParticleSystem>();
		ps.maxParticles = count;
		PickUpParticlePhysics2 pull = go.AddComponent<PickUpParticlePhysics2>();
		pull.Fangs = fangs; pull.speed = 8;
		go.SetActive(false);
		return ps;
	}

	static ParticleSystem Drop(string name, System.Action<DropParticlePhysics> kind)
	{
		GameObject go = Kit.Obj(name);
		ParticleSystem ps = go.AddComponent<ParticleSystem>();
		ps.maxParticles = 1;
		DropParticlePhysics pull = go.AddComponent<DropParticlePhysics>();
		pull.speed = 8;
		// The callback sets the one flag that tells which drop this template is.
		kind(pull);
		go.SetActive(false);
		return ps;
	}

	/// <summary>Grunts, exploders (grunts of another name) and tanks. They are built active: their AI's Awake puts them away.</summary>
	static GameObject[] Pool(string name, int count, GameObject player, bool tank)
	{
		GameObject[] pool = new GameObject[count];
		string[] hits = { "Grunt V1 attack", "Grunt Hit 2", "Grunt Attack 2" }, eats = { "Grunt Eat", "Eat 2", "Grunt Eat 3" };
		for (int i = 0; i < count; i++)
		{
			// Named from 1, as in Grunt1, and tagged Enemy.
			GameObject e = pool[i] = Kit.Obj(name + (i + 1), null, "Enemy");
			e.layer = LayerMask.NameToLayer("Shootable");
			// Parked in a row far from the farm: the third of a pool stands at (26,0,60).
			e.transform.position = new Vector3(20 + 3 * i, 0, 60);
			// Tanks get a 2 by 2.5 by 2 body; grunts get 1 by 2 by 1.
			Box(e, new Vector3(0, 1, 0), tank ? new Vector3(2, 2.5f, 2) : new Vector3(1, 2, 1), false);
			e.AddComponent<Rigidbody>().mass = 20;
			NavMeshAgent agent = e.AddComponent<NavMeshAgent>();
			agent.speed = tank ? 1.5f : 2.5f;
			GameObject body = Kit.Obj("Body", e);
			SkinnedMeshRenderer mesh = body.AddComponent<SkinnedMeshRenderer>();
			GameObject sphere = Kit.Obj("DamageSphere", e);
			// The bite sphere sits in front of the enemy, farther out for the larger tank.
			sphere.transform.localPosition = new Vector3(0, 0, tank ? 1.6f : 0.9f);
			Box(sphere, new Vector3(0, 1, 0), new Vector3(1.5f, 2, 1.5f), true);
			DamageSphere damage = sphere.AddComponent<DamageSphere>();
			// Tanks deal 20 to plants, fences and the player; grunts keep DamageSphere's own
			// values.
			if (tank) { damage.plantDamage = 20; damage.fenceDamage = 20; damage.playerDamage = 20; }
			// Off until ClipCurve.Bite switches it on for 0.2 s.
			sphere.SetActive(false);
			Transform start = Kit.Obj("RayStart", e).transform, end = Kit.Obj("RayEnd", e).transform;
			start.localPosition = new Vector3(0, 0.3f, 0);
			// The forward ray starts 0.3 up and reaches 1.4 ahead for grunts and 2.2 for tanks.
			end.localPosition = new Vector3(0, 0.3f, tank ? 2.2f : 1.4f);
			// The enemies' rays see only Default and Tvoros, so the player on Ignore Raycast never
			// blocks them.
			int mask = LayerMask.GetMask("Default", "Tvoros");

			Animation anim = e.AddComponent<Animation>();
			ClipCurve curve = e.AddComponent<ClipCurve>();
			curve.target = sphere; curve.body = mesh;
			EnemyHealth health = e.AddComponent<EnemyHealth>();
			health.maxHP = tank ? 200 : 60; health.tank = tank;
			if (!tank)
			{
				Loop(anim, "Grunt Walk", 1f); Clip(anim, "Grunt Die", 1f); Clip(anim, "Idle", 1f);
				Clip(anim, "Grunt Receive Melee Hit", 0.4f); Clip(anim, "Grunt Receive Melee Hit 1", 0.4f);
				// Each attack clip fires AnimAttack and Bite at half a second; eat clips fire only
				// Bite.
				foreach (string h in hits) { Loop(anim, h, 1f); Event(anim, h, 0.5f, "AnimAttack"); Event(anim, h, 0.5f, "Bite"); }
				foreach (string t in eats) { Loop(anim, t, 1f); Event(anim, t, 0.5f, "Bite"); }
				GruntVersionControl version = e.AddComponent<GruntVersionControl>();
				// Five empty meshes for the version control to pick from.
				version.meshRenderer = mesh; version.meshes = new[] { new Mesh(), new Mesh(), new Mesh(), new Mesh(), new Mesh() };
				version.gruntTransform = body.transform; version.healthBar = Kit.Obj("HealthBar", e).transform;
				e.AddComponent<HurtCollider>().player = player;
				// A second, larger trigger box on the enemy itself.
				Box(e, new Vector3(0, 1, 0), new Vector3(3, 2, 3), true);   // its reach: the player in it is hit by the attack clip
				GruntIsVisible seen = body.AddComponent<GruntIsVisible>();
				GruntAI ai = e.AddComponent<GruntAI>();
				// The version control and the AI refer to each other.
				version.AI = ai; ai.visibilityScript = seen; ai.versionControl = version;
				ai.layers = mask; ai.rayCastStart = start; ai.rayCastEnd = end;
				ai.walkAnimName = "Grunt Walk"; ai.dieAnimName = "Grunt Die"; ai.filler = "Idle";
				ai.followRange = 12; ai.minRange = 1.6f; ai.lookAtSpeed = 0.2f; ai.rotationToPlantSpeed = 5;
			}
			else
			{
				// Tank Eat bites at 0.6 s.
				Loop(anim, "Tank Walk", 1.2f); Clip(anim, "Idle", 1f); Loop(anim, "Tank Eat", 1.2f); Event(anim, "Tank Eat", 0.6f, "Bite");
				AnimationClip hit = Clip(anim, "Tank Hit", 1.5f);
				// The hit swooshes at 0.3 s, then both the ground effect and the bite fire at 0.8
				// s.
				Event(anim, "Tank Hit", 0.3f, "HitSwoosh"); Event(anim, "Tank Hit", 0.8f, "EffectTime"); Event(anim, "Tank Hit", 0.8f, "Bite");
				Clip(anim, "Tank Die", 2f); Event(anim, "Tank Die", 1.5f, "DeathGroundShake");
				AudioSource audio = e.AddComponent<AudioSource>();
				// Three clips: swoosh, ground hit (shared with the death shake) and footstep.
				AudioClip[] clips = Kit.Clips(3);
				TankHitEffect hitFx = e.AddComponent<TankHitEffect>();
				hitFx.audioSource = audio; hitFx.Swoosh = clips[0]; hitFx.groundHit = clips[1];
				GameObject fx = Kit.Obj("GroundHit", e);
				fx.transform.localPosition = new Vector3(0, 0, 2);
				TankEffectShake fxShake = fx.AddComponent<TankEffectShake>();
				fxShake.disableGameObject = true; fxShake.Damage = 50;
				fx.SetActive(false);
				hitFx.effect = fx;
				TankDeathGroundShake death = e.AddComponent<TankDeathGroundShake>();
				death.audioSource = audio; death.groundHit = clips[1];
				death.deathGroundShake = Kit.Obj("DeathShake", e);
				death.deathGroundShake.AddComponent<TankDeathShake>();
				death.deathGroundShake.SetActive(false);
				for (int k = 0; k < 2; k++)
				{
					GameObject foot = Kit.Obj("Foot" + k, e);
					// One foot trigger on each side, 0.6 from the centre.
					foot.transform.localPosition = new Vector3(k == 0 ? -0.6f : 0.6f, 0, 0);
					Box(foot, Vector3.zero, new Vector3(0.4f, 0.4f, 0.4f), true);
					TankFootSteps step = foot.AddComponent<TankFootSteps>();
					step.audioSource = audio; step.audioClip = clips[2];
				}
				isVisible seen = body.AddComponent<isVisible>();
				TankAI ai = e.AddComponent<TankAI>();
				ai.visibilityScript = seen; ai.layers = mask; ai.rayCastStart = start; ai.rayCastEnd = end;
				// 1 << 2 is the mask bit for the player's layer.
				ai.Playerlayer = 1 << PlayerLayer; ai.playerHit = hit;
				ai.startPL = Kit.Obj("PlayerRayStart", e).transform; ai.startPL.localPosition = new Vector3(0, 1, 0);
				// The tank checks for the player on a ray from 1 up to 3 ahead.
				ai.endPL = Kit.Obj("PlayerRayEnd", e).transform; ai.endPL.localPosition = new Vector3(0, 1, 3f);
				ai.walkAnimName = "Tank Walk"; ai.hitAnimName = "Tank Hit"; ai.eatAnimName = "Tank Eat"; ai.dieAnimName = "Tank Die"; ai.filler = "Idle";
				ai.followRange = 12; ai.minRange = 3; ai.lookAtSpeed = 0.2f; ai.rotationToPlantSpeed = 3;
			}
		}
		return pool;
	}

	static AnimationClip Clip(Animation anim, string name, float length)
	{
		Kit.Anim(anim.gameObject, name, length);
		// Kit.Anim adds the named clip to the object's Animation, and the clip is read back
		// through that state.
		return anim[name].clip;
	}

	static void Loop(Animation anim, string name, float length) { Clip(anim, name, length); anim[name].wrapMode = WrapMode.Loop; }

	static void Event(Animation anim, string clip, float time, string function)
	{
		// Unity calls a method with this name on the enemy's components when playback passes the
		// given time.
		anim[clip].clip.AddEvent(new AnimationEvent { time = time, functionName = function });
	}
}

/// <summary>What the enemies' eat and hit clips animate besides their events: the DamageSphere switched on at the bite.
/// Like the clip itself, it is culled while the body is off screen (the AI then pulses the sphere itself).</summary>
public class ClipCurve : MonoBehaviour
{
	/// <summary>
	/// The DamageSphere child this switches.
	/// </summary>
	public GameObject target;
	/// <summary>
	/// The enemy's body renderer; a bite counts only while it is on screen.
	/// </summary>
	public Renderer body;

	void Bite()
	{
		// Off screen the bite is skipped.
		if (!body.isVisible) return;
		target.SetActive(true);
		// Restarting the 0.2 s timer makes a second bite extend the sphere's time instead of
		// cutting it short.
		CancelInvoke("Off");
		Invoke("Off", 0.2f);
	}

	void Off() { target.SetActive(false); }
}

public class Fight
{
	/// <summary>
	/// The handles DayFight.Build returns for DayScene and DaySceneUI.
	/// </summary>
	public GameObject player; public PlayerHealth playerHealth; public PlayerMovementNew movement; public WeaponMainScript weapons;
	public GameObject leftStick, rightStick, jumpButton, shootButton, weaponButtons;   // under the canvas
	public GameObject[] grunts, exploders, tanks;                                       // inactive pooled enemies
	public PickUpManager pickUps;                                                       // on the canvas object (tag UI) itself, with its pools and notices
	public Camera camera;                                                               // main camera following the player (CompleteProject.CameraFollow), with CameraShake
}
