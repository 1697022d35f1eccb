/*
 * Builds the day scene in code. Fixed day and wave tables go into MainLevelManager. GameManager is
 * given the money object, the weather objects and their sounds, and five crop groups with their
 * fences and trigger indicators, all inactive until a day switches them on. The canvas and star
 * manager come before DayFight.Build, because the fight's pickups and sticks go on that canvas.
 * DaySceneUI.Build runs last, since it wires the fight's actors into the HUD and menus.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>Build index 4: the day. Level data, crops and fences, weather, the day clock and waves, the HUD,
/// the start overlay, radio, tutorial, gift, pause menu and options, revival and the end screens.
/// The fighting actors (player, camera, sticks, weapons, enemy pools, pickups) come from DayFight.</summary>
public static class DayScene
{
	/// <summary>
	/// Also sizes the radio lines in DaySceneUI and caps the level limiter there.
	/// </summary>
	public const int LastDay = 5;
	/// <summary>
	/// The order here is the crop group index g used for positions, plant ids and fences below.
	/// </summary>
	static readonly string[] CropNames = { "Carrots", "Pumpkins", "Cabbages", "Watermelons", "Corns" };

	/// <summary>Days 0..LastDay, listed in day order (InGameStarManager indexes them by day, the waves by list index).</summary>
	static List<MainLevelManager.Information> Days()
	{
		// Each day's flags pick its weather, crops and up to three tasks.
		var d = new List<MainLevelManager.Information>
		{
			new MainLevelManager.Information { day = 0, Sunny = true, Carrots = true, Survive = true },
			new MainLevelManager.Information { day = 1, Sunny = true, Carrots = true, Pumpkins = true, Survive = true, SavePlants = 4 },
			new MainLevelManager.Information { day = 2, Rainy = true, Carrots = true, Pumpkins = true, Cabbages = true, Survive = true, TakeNoDamage = true, OnlyGuns = true },
			new MainLevelManager.Information { day = 3, Rain = true, Carrots = true, Pumpkins = true, Cabbages = true, Watermelons = true, SavePlants = 6, TakeNoDamage = true, OnlyMelee = true },
			new MainLevelManager.Information { day = 4, Sunny = true, Carrots = true, Cabbages = true, Watermelons = true, Corns = true, Survive = true, Revive = true, KillWithFists = 1 },
			new MainLevelManager.Information { day = 5, Rainy = true, Carrots = true, Pumpkins = true, Cabbages = true, Watermelons = true, Corns = true, Survive = true, SavePlants = 8, AvoidPoisonousGas = true },
		};
		return d;
	}

	/// <summary>Waves: day, grunts, exploders, tanks, seconds after the previous wave.</summary>
	static List<Wave> Waves()
	{
		// Each row is day, grunts, exploders, tanks, seconds. Row { 1, 1, 1, 0, 6 } is day 1's
		// second wave: one grunt and one exploder, 6 s after the first. Day 0 has one wave, and
		// days 1 to 5 have two each.
		int[,] w = { { 0, 1, 0, 0, 3 }, { 1, 2, 0, 0, 4 }, { 1, 1, 1, 0, 6 }, { 2, 2, 0, 0, 4 }, { 2, 1, 1, 1, 6 },
			{ 3, 2, 1, 0, 4 }, { 3, 1, 0, 1, 6 }, { 4, 3, 1, 0, 4 }, { 4, 0, 0, 1, 6 }, { 5, 3, 0, 0, 4 }, { 5, 0, 1, 1, 6 } };
		var list = new List<Wave>();
		// GetLength(0) counts the rows, 11 here.
		for (int i = 0; i < w.GetLength(0); i++)
			list.Add(new Wave { dayThatThisWaveBelongs = w[i, 0], GruntsAmountWave = w[i, 1], ExplodersAmountWave = w[i, 2], TanksAmountWave = w[i, 3], timeInSecondsWhenToDeployWave = w[i, 4] });
		return list;
	}

	/// <summary>
	/// One entry per day, 0 to 5; null means the radio has nothing to say that day.
	/// </summary>
	static readonly string[] RadioLines =
	{
		"Farmer, the dead are coming for your carrots!\nWalk with the left stick, aim and shoot with the right one.",
		"Pumpkins are up today. Keep them alive.",
		null, null, null, null,
	};

	/// <summary>
	/// Days past the table get no line.
	/// </summary>
	public static string RadioText(int day) => day < RadioLines.Length ? RadioLines[day] : null;

	public static void Build()
	{
		Kit.Obj("Upgrades").AddComponent<UpgradesManager>();
		GameObject setup = Kit.Obj("Setup");
		setup.AddComponent<EventSystem>();
		Kit.Obj("Sun").AddComponent<Light>();

		GameObject gmObj = Kit.Obj("GameManager", null, "GameManager");
		MainLevelManager levels = gmObj.AddComponent<MainLevelManager>();
		levels.days = Days();
		levels.waves = Waves();
		GameManager gm = gmObj.AddComponent<GameManager>();
		gm.mainLevelManager = levels;
		Money money = Kit.Obj("Money", null, "Money").AddComponent<Money>();
		gm.money = money;

		GameObject counting = Kit.Obj("CountingThings", null, "CountingThings");
		counting.AddComponent<PlantTransforms>().PlantTransformLists = new List<Transform>();
		CalculatePlants calc = counting.AddComponent<CalculatePlants>();

		// Weather: the sunny object is on in the scene; the day's flag picks one.
		GameObject weather = Kit.Obj("Weather");
		// Sunny stays active while both rains start hidden.
		gm.sunny = Kit.Obj("Sunny", weather);
		gm.lightRain = Kit.Hidden("LightRain", weather);
		gm.heavyRain = Kit.Hidden("HeavyRain", weather);
		GameObject ambient = Kit.Obj("AmbientSound");
		InGameBackgroundSound sound = ambient.AddComponent<InGameBackgroundSound>();
		sound.audioSource = ambient.AddComponent<AudioSource>();
		AudioClip[] amb = Kit.Clips(5, 2f);
		// The five clips go in order to day, light rain, heavy rain, night and transition.
		sound.dayTime = amb[0]; sound.lightRain = amb[1]; sound.heavyRain = amb[2]; sound.nightTime = amb[3]; sound.transistion = amb[4];
		gm.ambiantSound = sound;

		// Crops in five groups of three, each group behind its fence; all off until the day's flags switch them on.
		GameObject[] crops = new GameObject[5], fences = new GameObject[4], indicators = new GameObject[4];
		// Two groups on each side of the path and corns at the far end.
		Vector3[] at = { new Vector3(-8, 0, 2), new Vector3(-8, 0, 6), new Vector3(8, 0, 2), new Vector3(8, 0, 6), new Vector3(0, 0, 12) };
		for (int g = 0; g < 5; g++)
		{
			crops[g] = Kit.Obj(CropNames[g]);
			crops[g].transform.position = at[g];
			for (int p = 0; p < 3; p++)
			{
				// Plants are tagged ZombieEat and stand 1.5 apart, at x -1.5, 0 and 1.5 inside
				// their group.
				GameObject plant = Kit.Obj(CropNames[g] + p, crops[g], "ZombieEat");
				plant.transform.localPosition = new Vector3(p * 1.5f - 1.5f, 0, 0);
				plant.AddComponent<BoxCollider>();
				PlantsHealth ph = plant.AddComponent<PlantsHealth>();
				// Ids run 0 to 14: the second cabbage (g 2, p 1) gets 7.
				ph.plantId = g * 3 + p;
				// One clip per health stage, from 80 down to 0.
				foreach (string stage in new[] { "80", "60", "40", "20", "0" }) Kit.Anim(plant, stage, 0.5f);
			}
			// The groups map to fences as carrots 0, cabbages 1, watermelons 2 and corns 3; the
			// pumpkins pass skips fence building, so only four fences exist.
			int f = g == 0 ? 0 : g - 1;   // carrots and pumpkins share one fence
			if (g == 1) continue;
			fences[f] = Kit.Obj(CropNames[g] + "Fence");
			// Carrots at (-8,0,2) get their fence at (-5,0,2), cabbages at (8,0,2) at (5,0,2), and
			// corns at (0,0,12) at (0,0,10).
			fences[f].transform.position = at[g] + new Vector3(g < 2 ? 3 : g < 4 ? -3 : 0, 0, g == 4 ? -2 : 0);
			for (int s = 0; s < 2; s++)
			{
				GameObject panel = Kit.Obj(CropNames[g] + "FencePanel" + s, fences[f], "Tvoros");
				panel.layer = LayerMask.NameToLayer("Tvoros");
				// Two panels 2 apart along z, on the Tvoros layer that guns and enemy rays hit.
				panel.transform.localPosition = new Vector3(0, 0, s * 2f);
				panel.AddComponent<BoxCollider>().size = new Vector3(0.3f, 1.5f, 2f);
				panel.AddComponent<AudioSource>();
				TvorosHealth fence = panel.AddComponent<TvorosHealth>();
				AudioClip[] fc = Kit.Clips(2);
				fence.hitClip = fc[0]; fence.breakClip = fc[1]; fence.variantas = 1;
				Animation fa = Kit.Anim(panel, "HIT1", 0.3f);
				Kit.Anim(panel, "Break1", 0.5f); Kit.Anim(panel, "Break1r", 0.5f);
				// Break1 is the default clip but does not play on load.
				fa.clip = fa["Break1"].clip; fa.playAutomatically = false;
			}
			indicators[f] = Kit.Obj(CropNames[g] + "Indicator");
			indicators[f].transform.position = at[g];
			BoxCollider ic = indicators[f].AddComponent<BoxCollider>();
			// A 6 by 2 by 6 trigger centred on the group.
			ic.isTrigger = true; ic.size = new Vector3(6, 2, 6);
		}
		foreach (GameObject go in crops) go.SetActive(false);
		foreach (GameObject go in fences) go.SetActive(false);
		foreach (GameObject go in indicators) go.SetActive(false);
		gm.carrots = crops[0]; gm.pumpkins = crops[1]; gm.cabbage = crops[2]; gm.watermelons = crops[3]; gm.corns = crops[4];
		gm.carrotsAndPumpkinsFence = fences[0]; gm.cabbageFence = fences[1]; gm.watermelonsFence = fences[2]; gm.cornsFence = fences[3];
		gm.carrotsAndPumpkinsIndicatorColl = indicators[0]; gm.cabbageIndicatorColl = indicators[1];
		gm.watermelonsIndicatorColl = indicators[2]; gm.cornsIndicatorColl = indicators[3];

		PlantManager plants = Kit.Obj("PlantManager", null, "PlantManager").AddComponent<PlantManager>();
		plants.gameManager = gm;
		plants.calculatePlants = calc;

		// The canvas (tag UI): star manager first, then the fight's sticks, buttons and pickups.
		GameObject canvas = Kit.Obj("Canvas", null, "UI");
		InGameStarManager stars = Kit.Obj("StarManager", canvas).AddComponent<InGameStarManager>();
		stars.mainLevelManager = levels; stars.gameManager = gm; stars.calculatePlants = calc;
		// The plant counter and the star manager hold each other.
		calc.inGameStarManager = stars;
		gm.inGameStarManager = stars;
		Fight fight = DayFight.Build(canvas, gm, stars);
		gm.pickUpManager = fight.pickUps;

		DaySceneUI.Build(canvas, gm, levels, stars, calc, plants, fight);
	}
}
