/*
 * Builds the day's interface on the given canvas and ties it to GameManager, the star manager, the
 * plant counter, the plant manager and the fight's actors. Build makes the HUD, clock and spawner,
 * end sounds, ads, loader, radio, start overlay, crop notices, tutorial and gift. It then hands
 * the loader and HUD to BuildPause and BuildEnd. Most panels are created active, filled with
 * children and wired into fields, then deactivated. On turns plain actions into the TriggerEvent
 * callbacks that AdsManager holds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>The day's clock and spawner, HUD, overlays, radio, tutorial, gift, pause menu, revival and end screens.</summary>
public static class DaySceneUI
{
	/// <summary>
	/// Wraps a parameterless action in a TriggerEvent whose listener ignores the event data; null
	/// gives an event with no listener.
	/// </summary>
	static EventTrigger.TriggerEvent On(UnityEngine.Events.UnityAction call)
	{
		var e = new EventTrigger.TriggerEvent();
		if (call != null) e.AddListener(_ => call());
		return e;
	}

	public static void Build(GameObject canvas, GameManager gm, MainLevelManager levels, InGameStarManager stars, CalculatePlants calc, PlantManager plants, Fight fight)
	{
		// The in-game HUD: it fades in when the day starts; pause, the gift and the end screens hide it.
		GameObject inGame = Kit.Obj("InGame", canvas);
		CanvasGroup hudGroup = inGame.AddComponent<CanvasGroup>();
		// The HUD starts fully transparent, and UIFadeInOut drives its alpha.
		hudGroup.alpha = 0;
		UIFadeInOut fade = inGame.AddComponent<UIFadeInOut>();
		fade.canvasGroup = hudGroup;
		// Moves the fight's controls under the HUD so they fade with it. Only direct canvas
		// children move: the shoot button stays under the right stick. Passing false keeps their
		// local values under the new parent.
		foreach (GameObject go in new[] { fight.leftStick, fight.rightStick, fight.jumpButton, fight.shootButton, fight.weaponButtons })
			if (go != null && go.transform.parent == canvas.transform) go.transform.SetParent(inGame.transform, false);
		calc.plantcountText = Kit.Label("PlantCount", inGame);
		stars.failedTaskText = Kit.Label("FailedTask", inGame);
		stars.failedTaskText.gameObject.SetActive(false);

		// Day clock, wave bar and spawner.
		Slider waveBar = Kit.Sld("WaveTimer", inGame);
		// The wave bar starts with a zero range.
		waveBar.maxValue = 0;
		gm.waveTimer = waveBar;
		ManoWaveTimerInGame waveFill = waveBar.gameObject.AddComponent<ManoWaveTimerInGame>();
		waveFill.WaveTimerUI = waveBar;
		// The fill script starts disabled; the Timer holds it.
		waveFill.enabled = false;
		Timer timer = Kit.Obj("Timer").AddComponent<Timer>();
		timer.waveTimer = waveFill;
		MySpawnTimer spawner = Kit.Obj("Spawner").AddComponent<MySpawnTimer>();
		// A missing pool adds nothing.
		spawner.grunts.AddRange(fight.grunts ?? new GameObject[0]);
		spawner.exploders.AddRange(fight.exploders ?? new GameObject[0]);
		spawner.tanks.AddRange(fight.tanks ?? new GameObject[0]);
		// Three spawn points beyond the farm, at the two far corners and straight ahead.
		Vector3[] spawnAt = { new Vector3(-25, 0, 25), new Vector3(25, 0, 25), new Vector3(0, 0, 30) };
		spawner.spawnPoints = new Transform[spawnAt.Length];
		for (int i = 0; i < spawnAt.Length; i++)
		{
			spawner.spawnPoints[i] = Kit.Obj("SpawnPoint" + i, spawner.gameObject).transform;
			spawner.spawnPoints[i].position = spawnAt[i];
		}
		gm.mySpawnerTimer = spawner;
		ShaderColorChange shade = Kit.Obj("ShaderColorChange").AddComponent<ShaderColorChange>();
		shade.Playeris = fight.player != null ? fight.player.GetComponentInChildren<Renderer>() : null;
		// With no renderer under the player, an empty SkinnedMeshRenderer child is made so the
		// colour change has a target.
		if (shade.Playeris == null) shade.Playeris = Kit.Obj("PlayerSkin", fight.player).AddComponent<SkinnedMeshRenderer>();
		// Three colours the player is tinted with: white, warm orange and dark blue.
		shade.FirstPC = new Color32(255, 255, 255, 255); shade.SecondPC = new Color32(255, 170, 110, 255); shade.ThirdPC = new Color32(70, 80, 140, 255);

		// Sounds of the end screens (clips 12 victory, 13 defeat), money and ads.
		GameObject sfx = Kit.Obj("EndSounds");
		AudioMana audio = sfx.AddComponent<AudioMana>();
		audio.audioSource = sfx.AddComponent<AudioSource>();
		// Fourteen clips, so indexes 12 and 13 exist.
		audio.clips = Kit.Clips(14);
		AdsManager ads = Kit.Obj("Ads").AddComponent<AdsManager>();

		// Scene loading, Escape and the fader.
		LoadLevelSimple load = Kit.Obj("LoadLevel", canvas).AddComponent<LoadLevelSimple>();
		load.gameManager = gm;
		load.fader = Kit.Fader(canvas);
		// The plant manager reaches the same loader.
		plants.loadLevelSimple = load;

		// Radio: lines for some days, shown one by one once the day starts.
		GameObject radio = Kit.Obj("Radio");
		RadioManager radioM = radio.AddComponent<RadioManager>();
		radioM.anim = Kit.Anim(radio, "Talk", 1f);
		Kit.Anim(radio, "Still", 1f);
		radioM.audioSource = radio.AddComponent<AudioSource>();
		// The radio's audio source starts disabled.
		radioM.audioSource.enabled = false;
		radioM.gameManager = gm;
		radioM.radioUI = Kit.Obj("RadioUI", inGame);
		radioM.UItext = Kit.Label("RadioText", radioM.radioUI);
		radioM.radioUI.SetActive(false);
		// The radio waits 1 s, shows each line for 2 s and pauses 0.5 s between lines.
		radioM.startTime = 1; radioM.visibleTime = 2; radioM.spaceTime = 0.5f;
		// One slot per day, 0 to LastDay; only days with text get a TextAsset, here days 0 and 1.
		radioM.textAssetArray = new TextAsset[DayScene.LastDay + 1];
		for (int i = 0; i < radioM.textAssetArray.Length; i++)
			if (DayScene.RadioText(i) != null) radioM.textAssetArray[i] = new TextAsset(DayScene.RadioText(i));

		// Start overlay: day name and tasks; a tap anywhere starts the day.
		GameObject first = Kit.Obj("FirstThingsFirst", canvas);
		FirstThingsFirst ftf = first.AddComponent<FirstThingsFirst>();
		Animation ftfAnim = Kit.Anim(first, "Appear", 1f);
		Kit.Anim(first, "Disapear", 0.5f);
		// Disapear is the default clip, and nothing plays on load.
		ftfAnim.clip = ftfAnim["Disapear"].clip; ftfAnim.playAutomatically = false;
		ftf.timer = timer; ftf.uiFade = fade; ftf.radioM = radioM;
		gm.dayName = Kit.Label("DayName", first);
		stars.task1 = Kit.Label("Task1", first); stars.task2 = Kit.Label("Task2", first); stars.task3 = Kit.Label("Task3", first);
		// A full-screen button, so a tap anywhere calls Disapear.
		ftf.backgroundButton = Kit.Btn("StartDay", first, ftf.Disapear);
		// The loader is also given the overlay.
		load.firstThingsFirst = first;

		// New crop announcements, each closing itself after 2 s and then opening the overlay.
		NewGroupOfPlantsUI news = Kit.Obj("NewPlants", canvas).AddComponent<NewGroupOfPlantsUI>();
		news.gameManager = gm; news.firstThingsFirst = ftf;
		GameObject[] newUI = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			newUI[i] = Kit.Obj("New" + new[] { "Pumpkins", "Cabbages", "Watermelons", "Corns" }[i], news.gameObject);
			Kit.Label("New" + i + "Text", newUI[i], new[] { "Pumpkins", "Cabbages", "Watermelons", "Corns" }[i] + " grow on the farm now!");
			// Each notice gets its own disabler, which knows the overlay.
			newUI[i].AddComponent<PlantGroupUINotificationDisabler>().firstThingsFirst = ftf;
			newUI[i].SetActive(false);
		}
		news.pumpkinsUI = newUI[0]; news.cabbagesUI = newUI[1]; news.watermelonsUI = newUI[2]; news.cornsUI = newUI[3];
		// The show days match the first day each crop appears in DayScene's day table.
		news.pumpkinsShowDay = 1; news.cabbageShowDay = 2; news.watermelonShowDay = 3; news.cornsShowDay = 4;

		// Tutorial (on day 0 only): hints, the two world triggers that hide them, the sticks kept off until the radio has spoken.
		GameObject tut = Kit.Obj("Tutorial", canvas);
		TutorialManagerDay0 tm = tut.AddComponent<TutorialManagerDay0>();
		tm.weaponChangeTImg = Kit.Picture("WeaponChangeHint", tut).gameObject;
		tm.joyStickTImg = Kit.Picture("JoystickHint", tut).gameObject;
		tm.jumpButtonTImg = Kit.Picture("JumpHint", tut).gameObject;
		tm.uiPointer = Kit.Obj("UIPointer", tut);
		// Sticks the fight did not make are left out.
		tm.joySticks = System.Array.FindAll(new[] { fight.leftStick, fight.rightStick }, go => go != null);
		GameObject stickSpot = Kit.Obj("JoystickSpot", tut);
		// Two world triggers: one 3 units ahead of the origin, and the pointer spot beside the
		// carrots.
		stickSpot.transform.position = new Vector3(0, 0, 3);
		stickSpot.AddComponent<BoxCollider>().isTrigger = true;
		stickSpot.AddComponent<JoyStickTutorialOff>().tutorialM = tm;
		GameObject pointSpot = Kit.Obj("PointerSpot", tut);
		pointSpot.transform.position = new Vector3(-8, 0, 0);
		BoxCollider pc = pointSpot.AddComponent<BoxCollider>();
		pc.isTrigger = true; pc.size = new Vector3(3, 2, 3);
		pointSpot.AddComponent<PointerCol>().tutorialM = tm;
		// The on-screen pointer turns toward the pointer spot.
		tm.uiPointer.AddComponent<PointerLookAt>().target = pointSpot.transform;
		// Hidden here and handed to GameManager.
		tut.SetActive(false);
		gm.tutorial = tut;
		radioM.tutorialManager = tm;
		// The movement gets the same tutorial manager.
		if (fight.movement != null) fight.movement.tutorialM = tm;
		// A weapon other than the one in hand showing up means the player changed weapons.
		if (fight.weapons != null)
			foreach (ManoWeaponScript w in fight.weapons.GetComponentsInChildren<ManoWeaponScript>(true))
				if (w != fight.weapons.currentWeaponInHands) w.gameObject.AddComponent<BottleMessage>().tutorialM = tm;

		// The gift: a pocket upgrade lying on the farm, given once.
		GameObject gift = Kit.Obj("Gift");
		// A trigger lying on the farm at (4,0,-4).
		gift.transform.position = new Vector3(4, 0, -4);
		gift.AddComponent<BoxCollider>().isTrigger = true;
		InGameGift giftScript = gift.AddComponent<InGameGift>();
		// The gift script is handed the HUD along with its own popup.
		giftScript.inGameUI = inGame;
		giftScript.UI = Kit.Obj("GiftPopup", canvas);
		Kit.Label("GiftText", giftScript.UI, "A gift: a bigger pocket!");
		Kit.Btn("TakeGift", giftScript.UI, giftScript.GiveGift);
		giftScript.UI.SetActive(false);

		// The pause and end screens are built last, once the HUD and loader exist.
		BuildPause(canvas, inGame, gm, load);
		BuildEnd(canvas, inGame, gm, load, audio, ads, fight);
	}

	static void BuildPause(GameObject canvas, GameObject inGame, GameManager gm, LoadLevelSimple load)
	{
		PauseMenu pause = Kit.Obj("Pause", canvas).AddComponent<PauseMenu>();
		load.SceneMenu = pause;
		pause.inGame = inGame;
		// The HUD's pause button opens the menu with PauseMenuAppear(1), and Resume below closes
		// it with 0.
		Kit.Btn("PauseButton", inGame, () => pause.PauseMenuAppear(1));
		// The chained assignment gives the pause menu and the loader the same object.
		pause.pauseMenu = load.PauseMenu = Kit.Obj("PauseMenu", canvas);
		pause.firstManiu = Kit.Obj("PausePage", pause.pauseMenu);
		gm.pauseDay = Kit.Label("PauseDay", pause.firstManiu);
		PauseMenuTasks pmt = pause.firstManiu.AddComponent<PauseMenuTasks>();
		pmt.color = new Color(0.5f, 0.5f, 0.5f, 1);
		// GameManager and the task list share the same three labels.
		gm.pauseTask1 = pmt.task1 = Kit.Label("PauseTask1", pause.firstManiu);
		gm.pauseTask2 = pmt.task2 = Kit.Label("PauseTask2", pause.firstManiu);
		gm.pauseTask3 = pmt.task3 = Kit.Label("PauseTask3", pause.firstManiu);
		pmt.task1Img1 = Kit.Picture("Task1Star", pause.firstManiu).gameObject; pmt.task1Img2 = Kit.Picture("Task1Tick", pause.firstManiu).gameObject;
		pmt.task2Img1 = Kit.Picture("Task2Star", pause.firstManiu).gameObject; pmt.task2Img2 = Kit.Picture("Task2Tick", pause.firstManiu).gameObject;
		pmt.task3Img1 = Kit.Picture("Task3Star", pause.firstManiu).gameObject; pmt.task3Img2 = Kit.Picture("Task3Tick", pause.firstManiu).gameObject;
		// The star manager updates these tasks through the task list.
		gm.inGameStarManager.pauseMenuTasks = pmt;
		Kit.Btn("Resume", pause.firstManiu, () => pause.PauseMenuAppear(0));
		Kit.Btn("Options", pause.firstManiu, pause.OptionsMenu);
		Kit.Btn("PauseRestart", pause.firstManiu, load.Restart);
		// Exit loads build index 2.
		Kit.Btn("PauseExit", pause.firstManiu, () => load.Loadlevel(2));

		// In-game options: loaded when the page opens, saved when it closes.
		GameObject fps = Kit.Obj("FPS", canvas);
		FPSDisplay fpsDisplay = fps.AddComponent<FPSDisplay>();
		fpsDisplay.Fps = fps.AddComponent<Text>();
		fps.SetActive(false);
		pause.options = load.Options = Kit.Obj("OptionsPage", pause.pauseMenu);
		InGameOptions o = pause.options.AddComponent<InGameOptions>();
		o.lowsettingchange = Kit.Obj("LowSettings").AddComponent<LowSettingChange>();
		// Picks an active Light in the scene, such as the Sun made by DayScene.Build.
		o.Sviesa = Object.FindObjectOfType<Light>();
		o.FpsObj = fps;
		o.Low = Kit.Tog("Low", pause.options, on => o.SetGraphics());
		o.Medium = Kit.Tog("Medium", pause.options, on => o.SetGraphics());
		o.High = Kit.Tog("High", pause.options, on => o.SetGraphics());
		// The three quality toggles are grouped so only one is on at a time.
		Kit.Group(o.Low, o.Medium, o.High);
		o.ShowShadowsToggle = Kit.Tog("Shadows", pause.options, on => o.ShadowToggle());
		o.Audio = Kit.Tog("Sound", pause.options);
		o.Volume = Kit.Sld("Volume", pause.options);
		o.Audio.isOn = true; o.Volume.value = 1;   // the inspector's state, shown when nothing is saved yet
		// Listeners are added after the defaults are set, so setting those values does not call
		// the change handlers.
		o.Audio.onValueChanged.AddListener(on => o.AudioOnOffChange());
		o.Volume.onValueChanged.AddListener(v => o.VolumeSliderChange());
		o.FpsToggle = Kit.Tog("ShowFPS", pause.options, on => o.FpsSwitch());
		Kit.Btn("OptionsBack", pause.options, pause.OptionsMenu);
		// Children are hidden before their parent.
		pause.options.SetActive(false);
		pause.firstManiu.SetActive(false);
		pause.pauseMenu.SetActive(false);
		// The loading screen is built hidden.
		load.Loading = Kit.Hidden("Loading", canvas);
	}

	static EndUICounter EndScreen(string name, GameObject canvas, GameObject inGame, AudioMana audio, bool victory)
	{
		GameObject screen = Kit.Obj(name, canvas);
		EndUICounter c = screen.AddComponent<EndUICounter>();
		// The same builder serves both screens; the victory and defeat flags are always opposite.
		c.victory = victory; c.defeat = !victory;
		c.audioMana = audio; c.inGameUI = inGame;
		// The counts start at "0".
		c.cropsTxt = Kit.Label(name + "Crops", screen, "0");
		c.killTxt = Kit.Label(name + "Kills", screen, "0");
		c.fangTxt = Kit.Label(name + "Fangs", screen, "0");
		c.toothTxt = Kit.Label(name + "Teeth", screen, "0");
		c.timeTxt = Kit.Label(name + "Time", screen);
		GameObject starsObj = Kit.Obj(name + "Stars", screen);
		c.anim = Kit.Anim(starsObj, "1star", 0.5f);
		// Three star animations on one object, named for one to three stars.
		Kit.Anim(starsObj, "2star", 0.5f); Kit.Anim(starsObj, "3star", 0.5f);
		return c;
	}

	static void BuildEnd(GameObject canvas, GameObject inGame, GameManager gm, LoadLevelSimple load, AudioMana audio, AdsManager ads, Fight fight)
	{
		// Victory: counts, stars, next day or the farm, the money doubler (an ad), no Next after the last day.
		EndUICounter win = EndScreen("Victory", canvas, inGame, audio, true);
		GameObject v = win.gameObject;
		gm.victory = v; gm.endUICounter = win;
		// Next is kept so the limiter can reach it.
		GameObject next = Kit.Btn("Next", v, load.VictoryLoadNextLevel).gameObject;
		Kit.Btn("VictoryExit", v, load.VictoryExit);
		MoneyDoubler doubler = v.AddComponent<MoneyDoubler>();
		doubler.gameManager = gm; doubler.adManager = ads;
		doubler.doublerUI = Kit.Hidden("Doubler", v);
		// Doubling money means showing an ad.
		Kit.Btn("DoubleMoney", doubler.doublerUI, ads.ShowAd);
		doubler.x21 = Kit.Hidden("X2Teeth", v);
		doubler.x22 = Kit.Hidden("X2Fangs", v);
		LevelLimiter limiter = v.AddComponent<LevelLimiter>();
		// The limiter gets the last day and the Next button.
		limiter.gameManager = gm; limiter.maxLevel = DayScene.LastDay; limiter.nextButton = next;
		// A watched ad reaches the doubler's success handler; a failure and no internet both reach
		// its failure handler.
		ads.VictoryCallback = On(doubler.OnAdSuccess);
		ads.FailureCallback = On(doubler.OnAdFailure);
		ads.NoInternetCallback = On(doubler.OnAdFailure);
		// The slot callbacks get listener-free events.
		ads.VictoryCallbackSlots = On(null); ads.FailureCallbackSlots = On(null); ads.NoInternetCallbackSlots = On(null);
		v.SetActive(false);

		// Game over: counts, try the day again or leave.
		EndUICounter lose = EndScreen("GameOver", canvas, inGame, audio, false);
		gm.gameOver = lose.gameObject;
		Kit.Btn("Restart", gm.gameOver, load.Restart);
		// Both Restart and exit from the game over screen go through the loader, exit to build
		// index 2.
		Kit.Btn("GameOverExit", gm.gameOver, () => load.Loadlevel(2));
		gm.gameOver.SetActive(false);

		// Revival: 5 fangs or an ad before the clock runs out.
		GameObject r = Kit.Obj("Revive", canvas);
		ReviveManager rm = r.AddComponent<ReviveManager>();
		rm.ClockImg = Kit.Picture("ReviveClock", r);
		// The revival clock runs with a duration of 5.
		rm.timeris = 1; rm.duration = 5;
		rm.loadLevel = load; rm.playerHealth = fight.playerHealth; rm.gameManager = gm; rm.money = gm.money; rm.adManager = ads;
		rm.RevivePopUp = Kit.Obj("RevivePopUp", r);
		Kit.Label("ReviveText", rm.RevivePopUp, "Revive for 5 fangs or an ad?");
		// The popup offers fangs, an ad or cancel; the not-enough-fangs and ad-failed popups each
		// offer the other way and cancel.
		Kit.Btn("ReviveFangs", rm.RevivePopUp, rm.PayToRevive);
		Kit.Btn("ReviveAd", rm.RevivePopUp, rm.WatchAd);
		Kit.Btn("ReviveCancel", rm.RevivePopUp, rm.BackGroundCancel);
		rm.notEnoughMoneyPopUp = Kit.Obj("NotEnoughFangs", r);
		Kit.Btn("NotEnoughAd", rm.notEnoughMoneyPopUp, rm.WatchAd);
		Kit.Btn("NotEnoughCancel", rm.notEnoughMoneyPopUp, rm.BackGroundCancel);
		rm.notEnoughMoneyPopUp.SetActive(false);
		rm.adsFailed = Kit.Obj("AdFailed", r);
		Kit.Btn("AdFailedFangs", rm.adsFailed, rm.PayToRevive);
		Kit.Btn("AdFailedCancel", rm.adsFailed, rm.BackGroundCancel);
		rm.adsFailed.SetActive(false);
		rm.failedBoth = Kit.Obj("FailedBoth", r);
		Kit.Label("FailedBothText", rm.failedBoth, "No revival this time.");
		rm.failedBoth.SetActive(false);
		// Ad results for a revival go to the revive manager.
		ads.VictoryCallbackRevive = On(rm.AdWatchedSuccesfully);
		ads.FailureCallbackRevive = On(rm.AdsFailed);
		r.SetActive(false);
		// Revival starts hidden and is reached through GameManager.
		gm.revival = r;
		gm.revivalBaiBao = Kit.Hidden("ReviveBaiBao", canvas);
	}
}
