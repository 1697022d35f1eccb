/*
 * Turns the day's star-task settings into up to three task slots, records player actions during
 * play, and counts stars at the end. Awake reads the settings for gameManager.whichLevel, writes
 * each active task's text into the next free slot and stores its task code (1 survive, 2 save
 * plants, 3 no damage, 4 only melee, 5 only guns, 6 revive, 7 fist kills, 8 avoid gas) in
 * task1Fill to task3Fill. Each failure type is recorded at most once and passed through
 * TaskFailure to the matching pause-menu slot; three failures schedule a game over.
 * GameManager.Victory calls StarCheck to count the tasks that were met.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameStarManager : MonoBehaviour {

	public MainLevelManager mainLevelManager;
	public GameManager gameManager;
	public CalculatePlants calculatePlants;
	public PauseMenuTasks pauseMenuTasks;

	[Header ("Selected Tasks")]
	public bool survive;
	public int savePlants;
	public bool takeNoDamage;
	public bool onlyMelee;
	public bool onlyGuns;
	public bool revive;
	public int killWithFists;
	public bool avoidPoisonousGas;

	[Header ("Progress")]
	public bool tookDamage;
	public bool usedMelee;
	bool tookDamageRecorded;
	public bool usedGuns;
	public bool usedBombs;
	public bool revived;
	public int killedWithFists;
	public bool poisionedByGas;

	bool takeNoDamageFailureIsRecorded;
	bool onlyMeleeFailureIsRecorded;
	bool onlyGunsFailureIsRecorded;
	bool avoidPoisonousGasIsRecorded;
	bool savePlantsIsRecorded;

	int bulletsShot;
	int reviveCount;

	[Header ("Paused UI Display")]
	public Text task1;
	public Text task2;
	public Text task3;

	[Header ("Paused UI Display")]
	public Text failedTaskText;

	bool task1filled;
	bool task2filled;
	bool task3filled;

	/// <summary>
	/// Task code held by each slot, 0 while the slot is empty; TaskFailure compares incoming
	/// failure codes against these.
	/// </summary>
	int task1Fill;
	int task2Fill;
	int task3Fill;

	int failedTaskCount;

	int totalBullets;

	void Awake () {

		// The day list is indexed by position using whichLevel.
		survive = mainLevelManager.days [gameManager.whichLevel].Survive;
		savePlants = mainLevelManager.days [gameManager.whichLevel].SavePlants;
		takeNoDamage = mainLevelManager.days [gameManager.whichLevel].TakeNoDamage;
		onlyMelee = mainLevelManager.days [gameManager.whichLevel].OnlyMelee;
		onlyGuns = mainLevelManager.days [gameManager.whichLevel].OnlyGuns;
		revive = mainLevelManager.days [gameManager.whichLevel].Revive;
		killWithFists = mainLevelManager.days [gameManager.whichLevel].KillWithFists;
		avoidPoisonousGas = mainLevelManager.days [gameManager.whichLevel].AvoidPoisonousGas;

		if (survive) {
			task1.text = "生存下来";
			task1filled = true;
			task1Fill = 1;
		}

		// Save plants can only land in slot 1 or 2, because survive is the only task placed before
		// it.
		if (savePlants != 0) {
			if (!task1filled) {
				task1.text = "保护 " + savePlants + " 个植物";
				task1filled = true;
				task1Fill = 2;
			} else {
				task2.text = "保护 " + savePlants + " 个植物";
				task2filled = true;
				task2Fill = 2;
			}
		}

		// Each later task takes the first empty slot; once slots 1 and 2 are full, slot 3 is
		// written even if already filled, so the last active task keeps it.
		if (takeNoDamage) {
			if (!task1filled) {
				task1.text = "不受到伤害";
				task1filled = true;
				task1Fill = 3;
			} else if (!task2filled) {
				task2.text = "不受到伤害";
				task2filled = true;
				task2Fill = 3;
			} else {
				task3.text = "不受到伤害";
				task3filled = true;
				task3Fill = 3;
			}
		}

		if (onlyMelee) {
			if (!task1filled) {
				task1.text = "只限近战";
				task1filled = true;
				task1Fill = 4;
			} else if (!task2filled) {
				task2.text = "只限近战";
				task2filled = true;
				task2Fill = 4;
			} else {
				task3.text = "只限近战";
				task3filled = true;
				task3Fill = 4;
			}
		}

		if (onlyGuns) {
			if (!task1filled) {
				task1.text = "只限用枪";
				task1filled = true;
				task1Fill = 5;
			} else if (!task2filled) {
				task2.text = "只限用枪";
				task2filled = true;
				task2Fill = 5;
			} else {
				task3.text = "只限用枪";
				task3filled = true;
				task3Fill = 5;
			}
		}

		if (revive) {
			if (!task1filled) {
				task1.text = "复活";
				task1filled = true;
				task1Fill = 6;
			} else if (!task2filled) {
				task2.text = "复活";
				task2filled = true;
				task2Fill = 6;
			} else {
				task3.text = "复活";
				task3filled = true;
				task3Fill = 6;
			}
		}

		if (killWithFists != 0) {
			if (!task1filled) {
				task1.text = "用拳头杀死 " + killWithFists + " 个";
				task1filled = true;
				task1Fill = 7;
			} else if (!task2filled) {
				task2.text = "用拳头杀死 " + killWithFists + " 个";
				task2filled = true;
				task2Fill = 7;
			} else {
				task3.text = "用拳头杀死 " + killWithFists + " 个";
				task3filled = true;
				task3Fill = 7;
			}
		}

		if (avoidPoisonousGas) {
			if (!task1filled) {
				task1.text = "避免有毒气体";
				task1filled = true;
				task1Fill = 8;
			} else if (!task2filled) {
				task2.text = "避免有毒气体";
				task2filled = true;
				task2Fill = 8;
			} else {
				task3.text = "避免有毒气体";
				task3filled = true;
				task3Fill = 8;
			}
		}

		// Lifetime bullet total, increased by this session's shots in OnDisable.
		if (SaveLoadManager.Exists ("TotalBullets")) {
			totalBullets = SaveLoadManager.LoadInt ("TotalBullets");
		} else {
			totalBullets = 0;
		}
	}

	/// <summary>
	/// Adds one star for each selected task that was met; unselected tasks add nothing. E.g.
	/// survive plus take-no-damage, with damage taken, gives 1.
	/// </summary>
	public int StarCheck () {

		int starsAmount = 0;

		if (survive) {
			starsAmount++;
		}

		if (savePlants != 0) {
			// calculatePlants.count must reach the target: a target of 5 with 5 plants counted
			// scores the star.
			if (savePlants <= calculatePlants.count) {
				starsAmount++;
			}
		}

		if (takeNoDamage) {
			if (!tookDamage) {
				starsAmount++;
			}
		}

		// Bombs count against both weapon-restricted tasks.
		if (onlyMelee) {
			if (!usedGuns) {
				if (!usedBombs) {
					starsAmount++;
				}
			}
		}

		if (onlyGuns) {
			if (!usedMelee) {
				if (!usedBombs) {
					starsAmount++;
				}
			}
		}

		if (revive) {
			if (revived) {
				starsAmount++;
			}
		}

		if (killWithFists != 0) {
			if (killedWithFists >= killWithFists) {
				starsAmount++;
			}
		}

		if (avoidPoisonousGas) {
			if (!poisionedByGas) {
				starsAmount++;
			}
		}

		return starsAmount;
	}

	/// <summary>
	/// Marks only the first slot whose code matches. Within this class it is called only with codes
	/// 2, 3, 4, 5 and 8, so the survive, revive and fist-kill slots never fail here.
	/// </summary>
	void TaskFailure (int number) {

		if (task1Fill == number) {
			pauseMenuTasks.Task1Failed ();

			if (number == 2) {
				failedTaskText.text = "未能保护" + savePlants + " 个植物";
			} else if (number == 3) {
				failedTaskText.text = "受到了伤害";
			} else if (number == 4) {
				failedTaskText.text = "只限近战失败";
			} else if (number == 5) {
				failedTaskText.text = "只限用枪失败";
			} else if (number == 8) {
				failedTaskText.text = "避免有毒气体失败";
			}

			failedTaskText.gameObject.SetActive (true);
			failedTaskCount++;

			GameOverCheck ();
		} else if (task2Fill == number) {
			pauseMenuTasks.Task2Failed ();

			if (number == 2) {
				failedTaskText.text = "未能保护 " + savePlants + " 个植物";
			} else if (number == 3) {
				failedTaskText.text = "受到了伤害";
			} else if (number == 4) {
				failedTaskText.text = "只限近战失败";
			} else if (number == 5) {
				failedTaskText.text = "只限用枪失败";
			} else if (number == 8) {
				failedTaskText.text = "避免有毒气体失败";
			}

			failedTaskText.gameObject.SetActive (true);
			failedTaskCount++;
			GameOverCheck ();
		} else if (task3Fill == number) {
			pauseMenuTasks.Task3Failed ();
			if (number == 2) {
				failedTaskText.text = "未能保护 " + savePlants + " 个植物";
			} else if (number == 3) {
				failedTaskText.text = "受到了伤害";
			} else if (number == 4) {
				failedTaskText.text = "只限近战失败";
			} else if (number == 5) {
				failedTaskText.text = "只限用枪失败";
			} else if (number == 8) {
				failedTaskText.text = "避免有毒气体失败";
			}

			failedTaskText.gameObject.SetActive (true);
			failedTaskCount++;
			GameOverCheck ();
		}
	}

	/// <summary>
	/// Exactly three failures trigger this; Invoke calls GameOver by name after 3 seconds.
	/// </summary>
	void GameOverCheck () {

		if (failedTaskCount == 3) {
			Invoke ("GameOver", 3f);
		}
	}

	/// <summary>
	/// Target of the Invoke in GameOverCheck, so the method name must match that string.
	/// </summary>
	void GameOver () {
		gameManager.GameOver ();
	}

	void OnDisable () {
		totalBullets = totalBullets + bulletsShot;
		SaveLoadManager.SaveInt (totalBullets, "TotalBullets");
	}

	/// <summary>
	/// The recorded flag makes repeated hits fail the task only once.
	/// </summary>
	public void DamageStarTracking () {

		if (!takeNoDamageFailureIsRecorded) {
			tookDamage = true;

			TaskFailure (3);

			takeNoDamageFailureIsRecorded = true;
		}
	}

	public void GasPosionStarTracking () {

		if (!avoidPoisonousGasIsRecorded) {
			poisionedByGas = true;

			TaskFailure (8);

			avoidPoisonousGasIsRecorded = true;
		}
	}

	/// <summary>
	/// Does not fail any task; the revived flag is read by StarCheck.
	/// </summary>
	public void ReviveStarTracking () {

		revived = true;
		reviveCount++;
	}

	/// <summary>
	/// A melee hit fails only the only-guns task (code 5).
	/// </summary>
	public void MeleeHitStarTracking () {

		if (!onlyGunsFailureIsRecorded) {
			usedMelee = true;

			TaskFailure (5);

			onlyGunsFailureIsRecorded = true;
		}
	}

	/// <summary>
	/// Every shot counts toward the bullet total, but only the first one fails the only-melee task.
	/// </summary>
	public void GunShotStarTracking () {

		bulletsShot++;

		if (!onlyMeleeFailureIsRecorded) {
			usedGuns = true;

			TaskFailure (4);

			onlyMeleeFailureIsRecorded = true;
		}
	}

	/// <summary>
	/// A bomb fails both weapon tasks, each at most once. It shares the recorded flags with melee
	/// and gun events, so a bomb after a gun shot adds only the only-guns failure.
	/// </summary>
	public void BombUsedStarTracking () {

		if (!onlyGunsFailureIsRecorded) {
			usedBombs = true;

			TaskFailure (5);

			onlyGunsFailureIsRecorded = true;
		}

		if (!onlyMeleeFailureIsRecorded) {
			usedBombs = true;

			TaskFailure (4);

			onlyMeleeFailureIsRecorded = true;
		}
	}

	/// <summary>
	/// Fails once, the first time the reported amount drops below the target; e.g. a target of 5
	/// fails when 4 is reported.
	/// </summary>
	public void PlantCountStarTracking (int plantAmount) {

		if (!savePlantsIsRecorded) {
			if (savePlants > plantAmount) {
				TaskFailure (2);
				savePlantsIsRecorded = true;
			}
		}
	}
}
