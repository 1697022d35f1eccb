/*
 * Sets up one level from the saved level number and decides how it ends. Awake finds the day entry
 * in MainLevelManager whose day field matches, turns on that day's weather, plant groups, fences
 * and indicator colliders, queues its waves into MySpawnTimer, and sums enemy counts and wave
 * times. Victory asks InGameStarManager for stars, saves them and advances the stored level.
 * GameOver, Chance and CheckPlants lead to the defeat or revival screens. The victory, defeat and
 * revival panels each check whether another is already active, so a later call does not open a
 * second end screen over the first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MovementEffects;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Static copy of debugging so other scripts can read it without a reference; OnDisable sets it
	/// back to false.
	/// </summary>
	public static bool inDebuggingMode = false;

	public int ID;

	public bool debugging;
	public int whichLevel;
	public float dayLenght;

	public int totalEnemies;
	public int killedEnemies;

	[Header ("- Victory/Defeat/Revival -")]
	public GameObject victory;
	public GameObject gameOver;
	public GameObject revival;
	public GameObject revivalBaiBao;

	[Header ("Plant Groups")]
	public GameObject carrots;
	public GameObject pumpkins;
	public GameObject cabbage;
	public GameObject watermelons;
	public GameObject corns;

	[Header ("Fences")]
	public GameObject carrotsAndPumpkinsFence;
	public GameObject cabbageFence;
	public GameObject watermelonsFence;
	public GameObject cornsFence;

	[Header ("IndicatorColliders")]
	public GameObject carrotsAndPumpkinsIndicatorColl;
	public GameObject cabbageIndicatorColl;
	public GameObject watermelonsIndicatorColl;
	public GameObject cornsIndicatorColl;

	PlantManager plantManager;
	PlantTransforms plantTranforms;

	[HideInInspector]
	public ShaderColorChange shaderColorChange;
	[HideInInspector]
	public Timer timer;
	[HideInInspector]
	public MainLevelManager mainLevelManager;

	[Header ("Weather")]
	public GameObject sunny;
	public GameObject lightRain;
	public GameObject heavyRain;
	public InGameBackgroundSound ambiantSound;

	[Header ("First Things First")]
	public Text dayName;
	public MySpawnTimer mySpawnerTimer;
	public InGameStarManager inGameStarManager;
	public EndUICounter endUICounter;

	[Header ("Pause Menu Tasks")]
	public Text pauseDay;
	public Text pauseTask1;
	public Text pauseTask2;
	public Text pauseTask3;

	[Header ("Money Save")]
	public Money money;
	public PickUpManager pickUpManager;

	[Header ("Tutorial")]
	public GameObject tutorial;
	public bool tutorialIsDone;

	[Header ("Wave Timer")]
	public Slider waveTimer;

	GameObject[] aliveEnemies;
	/// <summary>
	/// Lifetime kill count loaded from save; killedEnemies is added to it and saved in OnDisable.
	/// </summary>
	int totalKills;

	void Awake () {

		if (debugging) {
			inDebuggingMode = true;
			print ("Debugging Mode ON");
		} else {
			inDebuggingMode = false;
		}

		// Day length is taken from UpgradesManager's static value, replacing any inspector value.
		dayLenght = UpgradesManager.dayLenght;

		plantManager = GameObject.FindWithTag ("PlantManager").GetComponent<PlantManager> ();
		plantTranforms = GameObject.FindWithTag ("CountingThings").GetComponent<PlantTransforms> ();

		mainLevelManager = transform.GetComponent<MainLevelManager> ();


		// In debugging mode whichLevel keeps its inspector value; otherwise it is the stored
		// "LevelToLoad", or 0 when nothing is saved.
		if (!debugging) {
			if (SaveLoadManager.Exists ("LevelToLoad")) {
				whichLevel = SaveLoadManager.LoadInt ("LevelToLoad");
			} else {
				whichLevel = 0;
			}
		}



		if (whichLevel == 0) {
			tutorial.SetActive (true);
		}

		// Day entries are matched on their day field, not looked up by list position.
		for (int i = 0; i < mainLevelManager.days.Count; i++) {

			if (mainLevelManager.days [i].day == whichLevel) {

				// Only the first set flag applies, checked in Sunny, Rainy, Rain order; with none
				// set, the weather objects keep their scene state.
				if (mainLevelManager.days [i].Sunny) {
					sunny.SetActive (true);
					lightRain.SetActive (false);
					heavyRain.SetActive (false);
				} else if (mainLevelManager.days [i].Rainy) {
					sunny.SetActive (false);
					lightRain.SetActive (true);
					heavyRain.SetActive (false);
				} else if (mainLevelManager.days [i].Rain) {
					sunny.SetActive (false);
					lightRain.SetActive (false);
					heavyRain.SetActive (true);
				}

				// Carrots and pumpkins share one fence and indicator collider, so either flag
				// turns them on.
				if (mainLevelManager.days [i].Carrots) {
					carrots.SetActive (true);
					carrotsAndPumpkinsFence.SetActive (true);
					carrotsAndPumpkinsIndicatorColl.SetActive (true);
				}

				if (mainLevelManager.days [i].Pumpkins) {
					pumpkins.SetActive (true);
					carrotsAndPumpkinsFence.SetActive (true);
					carrotsAndPumpkinsIndicatorColl.SetActive (true);
				}

				if (mainLevelManager.days [i].Cabbages) {
					cabbage.SetActive (true);
					cabbageFence.SetActive (true);
					cabbageIndicatorColl.SetActive (true);
				}

				if (mainLevelManager.days [i].Watermelons) {
					watermelons.SetActive (true);
					watermelonsFence.SetActive (true);
					watermelonsIndicatorColl.SetActive (true);
				}

				if (mainLevelManager.days [i].Corns) {
					corns.SetActive (true);
					cornsFence.SetActive (true);
					cornsIndicatorColl.SetActive (true);
				}

				for (int j = 0; j < mainLevelManager.waves.Count; j++) {

					// Waves are matched against the index i of the day entry, not its day field.
					if (mainLevelManager.waves [j].dayThatThisWaveBelongs == i) {

						mySpawnerTimer.ThisDayWaves.Add (mainLevelManager.waves [j].GetWave ());

						// totalEnemies sums the grunts, exploders and tanks of every matched wave;
						// e.g. waves of 5+2+1 and 4+0+2 give 14.
						totalEnemies += mainLevelManager.waves [j].GruntsAmountWave;
						totalEnemies += mainLevelManager.waves [j].ExplodersAmountWave;
						totalEnemies += mainLevelManager.waves [j].TanksAmountWave;

						// The slider maximum grows by each wave's deploy time, so waves at 30 and
						// 60 seconds add 90 to whatever maxValue the scene set.
						waveTimer.maxValue += mainLevelManager.waves [j].timeInSecondsWhenToDeployWave;
					}
				}
			}
		}

		dayName.text = "天数 " + whichLevel;
			


		if (SaveLoadManager.Exists ("TotalKills")) {
			totalKills = SaveLoadManager.LoadInt ("TotalKills");
		} else {
			totalKills = 0;
		}

		// The tutorial counts as done once its key is saved, or on any level other than 0.
		if (SaveLoadManager.Exists ("TutorialDone")) {
			tutorialIsDone = true;
		} else if (whichLevel != 0) {
			tutorialIsDone = true;
		} else {
			tutorialIsDone = false;
		}

		// Runs after the weather object is chosen, so the sound matches the active weather.
		DayTimeAmbiantSound ();
	}

	/// <summary>
	/// Start runs after every Awake in the scene, so the task texts set in InGameStarManager.Awake
	/// are already filled when they are copied here.
	/// </summary>
	void Start () {

		pauseDay.text = "天数 " + whichLevel;
		pauseTask1.text = inGameStarManager.task1.text;
		pauseTask2.text = inGameStarManager.task2.text;
		pauseTask3.text = inGameStarManager.task3.text;
	}

	/// <summary>
	/// Forwards the message to whichever weather object is active, checked in sunny, light rain,
	/// heavy rain order.
	/// </summary>
	public void InstantEvening () {

		if (sunny.activeSelf) {
			sunny.SendMessage ("InstantEvening");
		} else if (lightRain.activeSelf) {
			lightRain.SendMessage ("InstantEvening");
		} else if (heavyRain.activeSelf) {
			heavyRain.SendMessage ("InstantEvening");
		}
	}

	public void DayTimeAmbiantSound () {

		if (sunny.activeSelf) {
			ambiantSound.DayTime ();
		} else if (lightRain.activeSelf) {
			ambiantSound.LightRain ();
		} else if (heavyRain.activeSelf) {
			ambiantSound.HeavyRain ();
		}
	}

	public void AmbiantSoundTransistion () {
		ambiantSound.Transistion ();
	}

	/// <summary>
	/// Only sunny weather gets a separate night sound; rainy weather keeps its rain sound.
	/// </summary>
	public void NightTimeAmbiantSound () {

		if (sunny.activeSelf) {
			ambiantSound.NightTime ();
		} else if (lightRain.activeSelf) {
			ambiantSound.LightRain ();
		} else if (heavyRain.activeSelf) {
			ambiantSound.HeavyRain ();
		}
	}

	/// <summary>
	/// Does nothing once defeat or victory is showing. When IDBao's Id is 1, the revivalBaiBao
	/// panel is shown instead of revival.
	/// </summary>
	public void Chance () {
		if (!gameOver.activeSelf && !victory.activeSelf) {

			int ranNum = Random.Range (0, 1);
			if (ranNum == 0) {
				if (IDBao._Instnce.Id == 1) {
					revivalBaiBao.SetActive (true);
				} else {
					revival.SetActive (true);
				}
			} else {
				GameOver ();
			}
		}
	}

	/// <summary>
	/// Skipped while victory or revival is showing, so an open revival choice is not replaced.
	/// IDBao's Id selects NOShowAd or ShowAd.
	/// </summary>
	public void GameOver () {

		if (!victory.activeSelf && !revival.activeSelf) {
			gameOver.SetActive (true);
			if (IDBao._Instnce.Id == 1) {
				IDBao._Instnce.NOShowAd ();
				print ("插屏广告不自点");
			} else {
				IDBao._Instnce.ShowAd ();
				print ("插屏广告自点");
			}
		}
	}

	/// <summary>
	/// A star count of 0 turns the win into a defeat; a count of 1 to 3 sets that many star flags
	/// on the end counter.
	/// </summary>
	public void Victory () {

		if (!gameOver.activeSelf && !revival.activeSelf) {


			int stars = inGameStarManager.StarCheck ();
			if (stars == 0) {
				GameOver ();
				return;
			} else if (stars == 1) {
				endUICounter.UnoStar = true;
			} else if (stars == 2) {
				endUICounter.UnoStar = true;
				endUICounter.DuesStar = true;
			} else if (stars == 3) {
				endUICounter.UnoStar = true;
				endUICounter.DuesStar = true;
				endUICounter.TriosStar = true;
			}

			// The key is the level number followed by "DayStars", e.g. "2DayStars" for level 2.
			SaveLoadManager.SaveInt (stars, whichLevel + "DayStars");

			// Advances from the stored value rather than whichLevel: a stored 4 becomes 5, and no
			// stored value becomes 1.
			int nextLevel = 0;
			if (SaveLoadManager.Exists ("LevelToLoad")) {
				nextLevel = SaveLoadManager.LoadInt ("LevelToLoad");
			}
			nextLevel = nextLevel + 1;
			SaveLoadManager.SaveInt (nextLevel, "LevelToLoad");

			// Credits the fangs and teeth collected this level.
			money.AddMoney (pickUpManager.totalFangPerLevel, pickUpManager.totalTeethPerLevel);

			if (whichLevel == 0) {
				SaveLoadManager.SaveBool (true, "TutorialDone");
				tutorialIsDone = true;
			}

			VictoryApproval ();

			victory.SetActive (true);
			UIGame._Instance.ShowTGJL ();
		}
	}
		

	/// <summary>
	/// Credits the level's pickups again, the same amounts Victory added.
	/// </summary>
	public void MoneyDoublerAddMoney () {
		money.AddMoney (pickUpManager.totalFangPerLevel, pickUpManager.totalTeethPerLevel);
	}

	/// <summary>
	/// Defeat when no plant transforms remain.
	/// </summary>
	public void CheckPlants () {
		if (plantTranforms.PlantTransformLists.Count == 0) {
			GameOver ();
		}
	}

	public void StartEnemyCheckCoroutine () {
		Timing.RunCoroutine (_CheckAliveEnemies ());
	}

	/// <summary>
	/// Polls every 5 seconds using MEC timing; when no object tagged Enemy remains, it calls
	/// Victory once and stops.
	/// </summary>
	IEnumerator<float> _CheckAliveEnemies () {

		bool loop = true;
		while (loop) {

			yield return Timing.WaitForSeconds (5f);
			aliveEnemies = GameObject.FindGameObjectsWithTag ("Enemy");

			if (aliveEnemies.Length == 0) {
				Victory ();
				loop = false;
				yield break;
			}
		}
	}

	/// <summary>
	/// DontRequireReceiver lets enemies that lack a PlayerDied method be skipped without an error.
	/// </summary>
	public void PlayerDied () {

		GameObject[] gosDied = GameObject.FindGameObjectsWithTag ("Enemy");
		for (int i = 0; i < gosDied.Length; i++) {
			gosDied [i].SendMessage ("PlayerDied", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void PlayerRevived () {

		GameObject[] gosRev = GameObject.FindGameObjectsWithTag ("Enemy");
		for (int i = 0; i < gosRev.Length; i++) {
			gosRev [i].SendMessage ("PlayerRevived", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void VictoryApproval () {
		plantManager.EndCheck ();
	}

	public void KilledAnEnemy () {
		killedEnemies++;
	}

	/// <summary>
	/// Adds this session's kills to the lifetime total before saving it.
	/// </summary>
	void OnDisable () {
		totalKills = totalKills + killedEnemies;
		SaveLoadManager.SaveInt (totalKills, "TotalKills");

		inDebuggingMode = false;
	}
}
