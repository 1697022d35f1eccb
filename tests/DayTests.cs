/*
 * Plays the day scene with scripted steps. Day(n) loads a chosen day, and Start taps StartDay
 * after the entry wait. Damage reaches enemies, the player and plants through SendMessage, with no
 * real combat. The tests then read GameManager's waves, timers, tasks and star manager, along with
 * on-screen texts and saved keys. Many waits are sized to the wave timer, the day length and the
 * end-of-day screens, so changing those timings changes these tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scene 4, the day: setup, flow, tasks and stars, the end of the day, pause, tutorial and gift.</summary>
public class DayTests : GameTest
{
	GameManager Gm => Find("GameManager").GetComponent<GameManager>();
	static string Text(string name) => Find(name).GetComponent<Text>().text;
	/// <summary>
	/// Enemies are found by tag, so any object tagged Enemy counts, whatever spawned it.
	/// </summary>
	static GameObject[] Enemies => GameObject.FindGameObjectsWithTag("Enemy");

	void Day(int day) => ToDay(day);

	void Start() => Do("wait 2.5", "tap StartDay", "wait 1");

	void KillAll()
	{
		// SendMessage reaches ApplyDamage by name on every component of each enemy, with no
		// compile-time link to the enemy class.
		foreach (GameObject e in Enemies) e.SendMessage("ApplyDamage", 10000f);
	}

	/// <summary>
	/// The default 1000 kills the player, while Die(10) below only hurts.
	/// </summary>
	void Die(float damage = 1000) => Find("Player").SendMessage("TakeDamage", damage);

	[Fact]
	public void TheSavedDayIsSetUpWithYesterdaysPlants()
	{
		// Carrot 0 at status 40 grows to 45 with PlantGrowthUpgrade 1, and its HP is set equal to
		// it. Carrot 1, at status 0, is not placed.
		SaveLoadManager.SaveInt(40, "1PlantStatus0");
		SaveLoadManager.SaveInt(0, "1PlantStatus1");
		SaveLoadManager.SaveInt(1, "PlantGrowthUpgrade");
		Day(2);
		Assert.True(Find("LightRain") != null && Find("Sunny") == null && Find("HeavyRain") == null);
		Assert.NotNull(Find("Cabbages2"));
		Assert.NotNull(Find("CabbagesFence"));
		Assert.Null(Find("Watermelons0"));
		Assert.Null(Find("WatermelonsFence"));
		Assert.Equal(new[] { "生存下来", "不受到伤害", "只限用枪" }, new[] { Text("Task1"), Text("Task2"), Text("Task3") });
		Assert.Equal(2, Gm.mySpawnerTimer.ThisDayWaves.Count);
		Assert.Equal(10f, Gm.waveTimer.maxValue);
		PlantsHealth grown = Find("Carrots0").GetComponent<PlantsHealth>();
		Assert.Equal(45, grown.status);
		Assert.Equal(45f, grown.HP);
		Assert.Null(Find("Carrots1"));
		Assert.Equal("8", Text("PlantCount"));
		Assert.NotNull(Find("NewCabbages"));
		Assert.Null(Find("Tutorial"));
	}

	[Fact]
	public void OverlayRadioWavesEveningAndVictory()
	{
		// Without TutorialDone, Play opens the day directly, and that day's stars are saved under
		// day 0.
		Boot();
		Do("tap Play", "wait 2.5");
		Assert.Equal("Day", Scene);
		Assert.Equal(0f, Find("InGame").GetComponent<CanvasGroup>().alpha);
		Do("tap StartDay", "wait 1.5");
		Assert.True(Find("InGame").GetComponent<CanvasGroup>().alpha > 0.9f);
		Assert.StartsWith("Farmer", Text("RadioText"));
		Assert.Empty(Enemies);
		// The first wave waits 3 seconds, so one enemy is out within the following 2 seconds.
		Assert.Equal(3f, Gm.waveTimer.maxValue);
		Do("wait 2");
		Assert.Single(Enemies);
		// Cutting the day to 6 brings the evening, and then the night clip, within the next waits.
		Gm.dayLenght = 6;
		Do("wait 4");
		Assert.True(Gm.timer.evening);
		Do("wait 3");
		Assert.Same(Find("AmbientSound").GetComponent<InGameBackgroundSound>().nightTime, Find("AmbientSound").GetComponent<AudioSource>().clip);
		KillAll();
		Do("wait 12");
		Assert.NotNull(Find("Victory"));
		Assert.Equal(1, SaveLoadManager.LoadInt("0DayStars"));
	}

	[Fact]
	public void TasksListedFailuresMarkedThreeEndTheDay()
	{
		Day(3);
		Assert.Equal(new[] { "保护 6 个植物", "不受到伤害", "只限近战" }, new[] { Gm.pauseTask1.text, Gm.pauseTask2.text, Gm.pauseTask3.text });
		Start();
		// 10 damage hurts without killing and fails the no-damage task.
		Die(10);
		Do("wait 0.1");
		Assert.Equal("受到了伤害", Text("FailedTask"));
		InGameStarManager stars = Gm.inGameStarManager;
		stars.GunShotStarTracking();
		// Nine plants destroyed leave 3, under the 6 to protect. With the gun shot, that makes
		// three failed tasks and 0 stars.
		foreach (string crop in new[] { "Carrots", "Pumpkins", "Cabbages" })
			for (int i = 0; i < 3; i++) Find(crop + i).SendMessage("TakeDamagePlantsW", 1000);
		Do("wait 2");
		Assert.Equal("3", Text("PlantCount"));
		Assert.Equal("未能保护6 个植物", Text("FailedTask"));
		Assert.Equal(0, stars.StarCheck());
		// A failed task's pause line turns grey.
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), Gm.pauseTask2.color);
		Do("wait 3");
		Assert.NotNull(Find("GameOver"));
	}

	[Fact]
	public void VictorySavesStarsMoneyDoublerAndNextDay()
	{
		SaveLoadManager.SaveInt(10, "Teeths");
		Day(1);
		Start();
		Do("wait 10");
		KillAll();
		Do("wait 15");
		Assert.NotNull(Find("Victory"));
		Assert.Equal(2, SaveLoadManager.LoadInt("1DayStars"));
		Assert.Equal(2, SaveLoadManager.LoadInt("LevelToLoad"));
		Assert.Equal("4", Text("VictoryKills"));
		Assert.Equal("6", Text("VictoryCrops"));
		PickUpManager pick = Gm.pickUpManager;
		int picked = pick.totalTeethPerLevel;
		pick.totalTeethPerLevel = 7;   // as if 7 teeth had been picked up
		Do("wait 1", "ads watch", "tap DoubleMoney");
		Assert.NotNull(Find("X2Teeth"));
		Do("tap Next", "wait 1");
		// The total of 10 + picked + 7 shows that the teeth picked during the day count once and
		// the doubler adds the overwritten 7.
		Assert.Equal(10 + picked + 7, SaveLoadManager.LoadInt("Teeths"));
		// Day 1's first plant is saved at status 10 for the next day.
		Assert.Equal(10, SaveLoadManager.LoadInt("1PlantStatus0"));
		Assert.Equal("天数 2", Text("DayName"));
	}

	[Fact]
	public void RevivalByFangsOrAdThenGameOver()
	{
		// Six fangs leave 1 at game over after a single fang revive, so that revive costs 5.
		SaveLoadManager.SaveInt(6, "Fangs");
		Day(2);
		Start();
		Die();
		Do("wait 0.1", "tap ReviveFangs");
		Assert.Null(Find("Revive"));
		Assert.Equal(100f, Find("Player").GetComponent<PlayerHealth>().currentHealth);
		Die();
		Do("wait 0.1", "ads watch", "tap ReviveAd");
		Assert.Null(Find("Revive"));
		Assert.False(PlayerHealth.isDead);
		Die();
		// No revive is taken after the third death, and game over shows within 8 seconds.
		Do("wait 8");
		Assert.NotNull(Find("GameOver"));
		Do("wait 1");
		Assert.Equal("0", Text("GameOverKills"));
		Do("tap GameOverExit", "wait 2");
		Assert.Equal("MainMenu", Scene);
		Assert.Equal(1, SaveLoadManager.LoadInt("Fangs"));
	}

	[Fact]
	public void RevivalFailsWithoutFangsAndAd_AndDayZeroNeverSellsIt()
	{
		// Ten fangs would cover the 5-fang revive seen in the test above, yet day 0 answers
		// NotEnoughFangs.
		SaveLoadManager.SaveInt(10, "Fangs");
		Boot();
		Do("tap Play", "wait 2.5", "tap StartDay", "wait 1");
		Die();
		Do("wait 0.1", "tap ReviveFangs");
		Assert.NotNull(Find("NotEnoughFangs"));
		Do("ads fail", "tap NotEnoughAd");
		Assert.NotNull(Find("FailedBoth"));
		Do("wait 2.5");
		Assert.NotNull(Find("GameOver"));
		Do("tap GameOverExit", "wait 2");
		Assert.Equal("Farm", Scene);   // the tutorial is not done yet
	}

	[Fact]
	public void LastDayHasNoNextButton()
	{
		Day(DayScene.LastDay);
		Gm.Victory();
		Do("wait 0.1");
		Assert.NotNull(Find("VictoryExit"));
		Assert.Null(Find("Next"));
	}

	[Fact]
	public void PauseMenuOptionsSavedAndFps()
	{
		Day(1);
		Do("key Escape");
		Assert.Null(Find("PauseMenu"));   // not over the start overlay
		Start();
		Do("key Escape");
		Assert.NotNull(Find("PausePage"));
		// Pausing slows time to 0.1 rather than stopping it; closing the menu restores 1.
		Assert.Equal(0.1f, Time.timeScale);
		Assert.Equal("天数 1", Text("PauseDay"));
		Do("tap Options", "tap ShowFPS", "slide Volume 0.3", "wait 0.5");
		Assert.StartsWith("FPS ", Text("FPS"));
		Do("key Escape", "wait 0.1");
		Assert.NotNull(Find("PausePage"));
		Assert.True(SaveLoadManager.LoadBool("FPSSettings") && SaveLoadManager.LoadBool("AudioSettingsAudioOn"));   // sound on unless turned off
		// Floats are compared to 3 decimal places.
		Assert.Equal(0.3f, SaveLoadManager.LoadFloat("AudioVolume"), 3);
		Do("key Escape");
		Assert.Null(Find("PauseMenu"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0.3f, AudioListener.volume, 3);
		Do("wait 0.1", "key Escape", "tap Options");
		Die();   // the menu closes over the dead player with its options open
		Do("wait 0.1", "tap ReviveAd", "key Escape", "tap Options");
		Assert.NotNull(Find("OptionsPage"));
	}

	[Fact]
	public void TutorialHintsHiddenAndSticksAfterTheRadio()
	{
		Boot();
		Do("tap Play", "wait 2.5");
		Assert.NotNull(Find("Tutorial"));
		Assert.Null(Find("LeftStickArea"));
		Do("tap StartDay", "wait 3");
		Assert.Null(Find("LeftStickArea"));
		// The sticks appear only after the radio, between 3 and 8 seconds after StartDay.
		Do("wait 5");
		Assert.NotNull(Find("LeftStickArea"));
		Do("tap JumpButton", "tap UseFists");
		Assert.Null(Find("JumpHint"));
		Assert.Null(Find("WeaponChangeHint"));
		// Setting the position directly moves the player without walking. At (0, 0, 3) the
		// joystick hint is gone and the pointer shows; at (-8, 0, 0) the pointer goes.
		Find("Player").transform.position = new Vector3(0, 0, 3);
		Do("wait 0.1");
		Assert.Null(Find("JoystickHint"));
		Assert.NotNull(Find("UIPointer"));
		Find("Player").transform.position = new Vector3(-8, 0, 0);
		Do("wait 0.1");
		Assert.Null(Find("UIPointer"));
	}

	[Fact]
	public void TheGiftIsGivenOnce()
	{
		Day(1);
		Start();
		Do("drag LeftStick 20 -20", "wait 1");   // walked into it; the hidden stick is let go
		Assert.NotNull(Find("GiftPopup"));
		Assert.Null(Find("InGame"));
		Vector3 at = Find("Player").transform.position;
		// Taking the gift brings back the in-game UI and leaves the player where the popup stopped
		// them.
		Do("tap TakeGift", "wait 0.5");
		Assert.NotNull(Find("InGame"));
		Assert.Equal(at, Find("Player").transform.position);
		Assert.Equal(1, SaveLoadManager.LoadInt("PocketUpgrade"));
		// Loading scene 4 again shows that the gift, once taken, is not placed anew.
		UnityEngine.SceneManagement.SceneManager.LoadScene(4);
		Do("wait 1");
		Assert.Null(Find("Gift"));
	}
}
