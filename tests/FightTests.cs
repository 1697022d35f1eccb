using UnityEngine;
using Xunit;

/// <summary>The day's fight through the player's commands.</summary>
public class FightTests : GameTest
{
	GameObject player;
	GameManager gm;

	/// <summary>Day 1 after the tutorial, reached through day select; the start overlay is still up, so no wave comes.</summary>
	void Day(params string[] unlocked)
	{
		foreach (string key in unlocked) SaveLoadManager.SaveBool(true, key + "Unlocked");
		ToDay(1);
		player = Find("Player");
		gm = Find("GameManager").GetComponent<GameManager>();
	}

	/// <summary>Puts a pooled enemy at x, z, as a wave does at a spawn point.</summary>
	GameObject Spawn(float x, float z, bool tank = false, int index = 0)
	{
		MySpawnTimer spawner = UnityEngine.Object.FindObjectOfType<MySpawnTimer>();
		GameObject e = (tank ? spawner.tanks : spawner.grunts)[index];
		e.transform.position = new Vector3(x, 0, z);
		e.SetActive(true);
		return e;
	}

	static float HP(GameObject enemy) => enemy.GetComponent<EnemyHealth>().HP;
	static string Text(string name) => Find(name).GetComponent<UnityEngine.UI.Text>().text;

	[Fact]
	public void LeftStickWalksRightStickTurnsSpaceJumps()
	{
		Day();
		Do("drag LeftStick 0 20", "wait 1", "up LeftStick");
		Assert.True(player.transform.position.z > 3f, "walked " + player.transform.position);
		// The right stick hands the drag on to its knob once held past 0.1 s.
		Do("drag RightStick 20 0", "drag RightStick 20 0", "drag RightStick 20 0", "drag RightStick 20 0", "wait 0.5");
		Assert.InRange(player.transform.eulerAngles.y, 80f, 100f);
		Do("up RightStick", "drag RightStick 0 -20", "drag RightStick 0 -20", "drag RightStick 0 -20", "drag RightStick 0 -20", "wait 0.5");
		Assert.InRange(player.transform.eulerAngles.y, 170f, 190f); // a new touch turns him again
		Do("up RightStick", "key Space", "wait 0.3");
		Assert.True(player.transform.position.y > 0.5f);
		Assert.False(player.GetComponent<PlayerMovementNew>().grounded);
		Do("wait 2");
		Assert.Equal(0f, player.transform.position.y);
		Assert.True(player.GetComponent<PlayerMovementNew>().grounded);
	}

	[Fact]
	public void GunShootsAlongFacingReloadsAndKills()
	{
		Day("Rifle");
		Find("CarrotsIndicator").transform.position = new Vector3(0, 0, 4); // a trigger volume in the way does not stop shots
		GameObject grunt = Spawn(0, 6);
		Vector3 was = grunt.transform.position;
		Do("down ShootButton", "wait 0.1");
		Assert.Equal(40f, HP(grunt));
		Assert.NotEqual(was, grunt.transform.position); // pushed
		Do("wait 1.5", "up ShootButton");
		Assert.True(grunt.GetComponent<EnemyHealth>().dead);
		Assert.Equal(1, gm.killedEnemies);
		Assert.Equal("0 / 18", Text("AmmoText")); // six shot, reloading
		Do("tap UseRifle", "wait 1"); // the pistol's reload ends in the pocket
		Assert.Equal("20 / 40", Text("AmmoText"));
		Do("tap UseFists");
		Assert.Equal("", Text("AmmoText"));
		Do("tap UsePistol");
		Assert.Equal("6 / 12", Text("AmmoText"));
		// Turned to the dummy behind, a shot is logged by it.
		int before = Log.Length;
		Do("drag RightStick 0 -20", "drag RightStick 0 -20", "drag RightStick 0 -20", "drag RightStick 0 -20", "wait 0.5", "down ShootButton", "wait 0.2", "up ShootButton");
		Assert.Contains("20", Log.Substring(before).Split('\n')); // the dummy's line: the pistol's damage
	}

	[Fact]
	public void WeaponButtonsMeleeFistsAndBomb()
	{
		SaveLoadManager.SaveBool(true, "ironFistsOneTimer");
		Day("Bat", "Grenade");
		WeaponMainScript weapons = player.GetComponent<WeaponMainScript>();
		Do("tap UseRifle");
		Assert.Equal("Pistol", weapons.currentWeaponInHands.weaponKey); // not bought: no change
		Do("tap UseFists");
		Assert.Equal("Fists", weapons.currentWeaponInHands.weaponKey);
		Assert.Null(Find("Pistol"));
		GameObject grunt = Spawn(0, 1.2f);
		Do("down ShootButton", "wait 0.1", "up ShootButton");
		Assert.Equal(20f, HP(grunt)); // two fists of 10, doubled by the iron fists
		Do("wait 0.5", "down ShootButton", "wait 0.1", "up ShootButton");
		Assert.True(grunt.GetComponent<EnemyHealth>().dead);
		Assert.Equal(1, gm.inGameStarManager.killedWithFists);
		GameObject second = Spawn(0, 1.2f, false, 4);
		Do("tap UseBat", "down ShootButton", "wait 0.1", "up ShootButton");
		Assert.True(second.GetComponent<EnemyHealth>().dead); // two bat hits of 30
		GameObject a = Spawn(0, 6, false, 1), b = Spawn(1.5f, 7, false, 2), far = Spawn(0, 14, false, 3);
		Do("wait 1", "tap UseGrenade", "down ShootButton", "wait 0.1", "up ShootButton");
		Assert.True(HP(a) <= 0 && HP(b) <= 0);
		Assert.Equal(60f, HP(far));
		Assert.Equal(4, gm.killedEnemies);
		Assert.Equal("0 / 2", Text("AmmoText"));
	}

	[Fact]
	public void EnemiesEatPlantsBreakFencesHitThePlayerDieAndSink()
	{
		Day();
		// One near the player chases him and hits him with the attack clip's event.
		GameObject chaser = Spawn(4, 3, false, 2);
		float health = player.GetComponent<PlayerHealth>().currentHealth;
		Do("wait 4");
		GruntAI ai = chaser.GetComponent<GruntAI>();
		Assert.True(ai.attackingPlayer);
		Assert.True(player.GetComponent<PlayerHealth>().currentHealth < health);
		chaser.SendMessage("ApplyDamage", 100f);
		Do("wait 3");
		Assert.True(chaser.transform.position.y < 0); // sinking
		Do("wait 3");
		Assert.False(chaser.activeSelf);
		GameObject carrot = Find("Carrots0");
		GameObject eater = Spawn(-13, 2);
		Do("wait 2");
		Assert.Equal("Uzimtas", carrot.tag); // claimed
		Assert.True(eater.GetComponent<GruntAI>().attackingPlant);
		Do("wait 2");
		Assert.False(carrot.activeSelf); // eaten
		// A grunt going for the carrots from the east stops at their fence and breaks it, out of the player's reach.
		GameObject panel = Find("CarrotsFencePanel0");
		panel.GetComponent<TvorosHealth>().HP = 20;
		eater.SetActive(false);
		health = player.GetComponent<PlayerHealth>().currentHealth;
		Spawn(-2, 3, false, 1);
		Do("wait 4");
		Assert.Equal(LayerMask.NameToLayer("Tvora0"), panel.layer);
		Assert.Equal(health, player.GetComponent<PlayerHealth>().currentHealth);
		// A hit grunt chases the player for 5 s; a second hit 4 s later keeps it on him past the first 5 s.
		GameObject far = Spawn(0, 14, false, 3);
		far.SendMessage("ApplyDamage", 10f);
		Do("wait 4");
		far.SendMessage("ApplyDamage", 10f);
		Do("wait 2");
		Assert.True(far.GetComponent<GruntAI>().hurt);
		// With no plant left, a grunt and a tank still die when killed.
		foreach (Transform plant in Find("CountingThings").GetComponent<PlantTransforms>().PlantTransformLists.ToArray())
			plant.SendMessage("TakeDamagePlantsW", 100);
		Do("wait 1.5");
		GameObject idle = Spawn(-13, 2, false, 4), tank = Spawn(-13, 8, true);
		Do("wait 1");
		idle.SendMessage("ApplyDamage", 100f);
		tank.SendMessage("ApplyDamage", 300f);
		Do("wait 6");
		Assert.False(idle.activeSelf || tank.activeSelf);
	}

	[Fact]
	public void TankGroundHitShakesTheCameraAndHurtsThePlayerNear()
	{
		Day();
		GameObject tank = Spawn(0, 5, true);
		tank.transform.Find("DamageSphere").GetComponent<DamageSphere>().playerDamage = 0; // only the ground hit hurts
		Do("wait 6");
		TankAI ai = tank.GetComponent<TankAI>();
		Assert.True(ai.attackingPlayer);
		Assert.InRange(player.GetComponent<PlayerHealth>().currentHealth, 90f, 95f); // 50 × intensity / 5, near him
		Thinksquirrel.Utilities.CameraShake shake = Camera.main.GetComponent<Thinksquirrel.Utilities.CameraShake>();
		Assert.True(shake.shakeAmount.z >= 0.5f); // the shake starts at (1, 1, 0)
	}

	[Fact]
	public void PlantsDieAndAreCountedFencesAreRepairedToTheUpgradedHP()
	{
		SaveLoadManager.SaveInt(2, "FenceUpgrade");
		Day();
		CalculatePlants count = Find("CountingThings").GetComponent<CalculatePlants>();
		Assert.Equal(6, count.count);
		Spawn(-13, 2);
		Do("wait 4");
		Assert.Equal(5, count.count);
		gm.VictoryApproval();
		Assert.Equal(0, SaveLoadManager.LoadInt("1PlantStatus0"));
		Assert.Equal(10, SaveLoadManager.LoadInt("1PlantStatus1")); // as it came up today
		// A broken fence shows the repair button to the player next to it.
		GameObject panel = Find("CarrotsFencePanel0");
		panel.SendMessage("ApplyBulletDamage", 200f);
		Assert.Null(Find("RepairButton"));
		Do("drag LeftStick -20 0", "wait 0.8", "up LeftStick", "wait 0.1", "tap RepairButton");
				Assert.Equal(70f, panel.GetComponent<TvorosHealth>().HP);
		Assert.Equal(LayerMask.NameToLayer("Tvoros"), panel.layer);
		Do("wait 0.1");
		Assert.Null(Find("RepairButton"));
		// No plant left ends the day.
		foreach (Transform plant in Find("CountingThings").GetComponent<PlantTransforms>().PlantTransformLists.ToArray())
			plant.SendMessage("TakeDamagePlantsW", 100);
		Do("wait 3");
		Assert.True(gm.gameOver.activeSelf);
	}

	[Fact]
	public void DropsArePulledToThePlayerAndGrantedOnce()
	{
		SaveLoadManager.SaveBool(true, "doubleTeethOneTimer");
		SaveLoadManager.SaveBool(true, "doubleAmmoOneTimer");
		Day();
		PickUpManager pick = Find("Canvas").GetComponent<PickUpManager>();
		WeaponMainScript weapons = player.GetComponent<WeaponMainScript>();
		GameObject grunt = Spawn(0, 2.5f);
		EnemyHealth health = grunt.GetComponent<EnemyHealth>();
		health.ammoChance = 100;
		UnityEngine.Random.InitState(1);   // where the teeth fall: all within the magnet's reach
		grunt.SendMessage("ApplyDamage", 100f);
		Do("wait 3");
		Assert.Equal(10, pick.totalTeethPerLevel); // five teeth, twice
		Assert.Equal("+ 10", Text("TeethNoticeText"));
		Assert.Equal(38, weapons.Slot1.ammo); // 18 carried + 10 twice
		Assert.Equal("Pistol +20", Text("AmmoNoticeText"));
		Do("wait 3");
		Assert.Equal(10, pick.totalTeethPerLevel);
		Assert.Null(Find("TeethNoticeText"));
		// At the magnet's edge some teeth are pulled in and the rest lie: each is credited once or still lies.
		grunt = Spawn(0, 3, false, 2);
		grunt.GetComponent<EnemyHealth>().ammoChance = 0;
		grunt.SendMessage("ApplyDamage", 100f);
		Do("wait 3");
		int lying = 0;
		foreach (PickUpParticlePhysics2 teeth in Object.FindObjectsOfType<PickUpParticlePhysics2>()) lying += teeth.GetComponent<ParticleSystem>().GetParticles(new ParticleSystem.Particle[5]);
		Assert.Equal(20, pick.totalTeethPerLevel + lying);
		// A tank's fangs; a health pack heals, capped; a shield stops damage.
		GameObject tank = Spawn(0, 2.5f, true);
		tank.GetComponent<EnemyHealth>().ammoChance = 0;
		tank.GetComponent<EnemyHealth>().healthChance = 100;
		PlayerHealth life = player.GetComponent<PlayerHealth>();
		life.currentHealth = 50;
		tank.SendMessage("ApplyDamage", 300f);
		Do("wait 3");
		Assert.Equal(1, pick.totalFangPerLevel);
		Assert.Equal(80f, life.currentHealth);
		grunt = Spawn(0, 2.5f, false, 1);
		grunt.GetComponent<EnemyHealth>().ammoChance = 0;
		grunt.GetComponent<EnemyHealth>().shieldChance = 100;
		grunt.SendMessage("ApplyDamage", 100f);
		Do("wait 3");
		Assert.True(life.shielded);
		life.TakeDamage(10);
		Assert.Equal(80f, life.currentHealth);
	}

	[Fact]
	public void PooledEnemyComesBackAliveAndWhole()
	{
		Day();
		GameObject grunt = Spawn(0, 6);
		grunt.SendMessage("ApplyDamage", 100f);
		grunt.SendMessage("ApplyDamage", 100f);
		Assert.Equal(1, gm.killedEnemies); // a dead enemy takes no more damage
		Do("wait 6");
		Assert.False(grunt.activeSelf);
		Spawn(0, 6);
		Assert.Equal(60f, HP(grunt));
		Assert.False(grunt.GetComponent<GruntAI>().dead);
		Assert.True(grunt.GetComponent<Collider>().enabled);
		// Put away alive and brought back, it goes for the player; a blow staggers it for two ticks.
		grunt.SetActive(false);
		Spawn(4, 3);
		Do("wait 4");
		GruntAI ai = grunt.GetComponent<GruntAI>();
		Assert.True(ai.attackingPlayer);
		grunt.SendMessage("MeleeHurt");
		Do("wait 1");
		Assert.False(ai.attackingPlayer);
		Do("wait 1");
		Assert.True(ai.attackingPlayer);
		// Killed while hitting the player or a fence, they come back idle and, far from him, go for the plants.
		GameObject tank = Spawn(-2, 3, true);
		Do("wait 1");
		TankAI tankAi = tank.GetComponent<TankAI>();
		Assert.True(tankAi.attackingFence);
		grunt.SendMessage("ApplyDamage", 100f);
		tank.SendMessage("ApplyDamage", 300f);
		Do("wait 6");
		Spawn(-13, 2);
		Spawn(-13, 6, true);
		Do("wait 2");
		Assert.True(ai.attackingPlant && tankAi.attackingPlant);
	}
}
