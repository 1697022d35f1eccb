/*
 * Runs one day's waves on a coroutine. For each wave, in list order, it waits that wave's delay,
 * then wakes the requested number of inactive grunts, exploders and tanks from their pools at
 * random spawn points. Once every wave is out, it starts GameManager's enemy check. StartSpawning
 * is guarded, so repeated calls start only one run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Deploys the day's waves one after another from pools of inactive enemies, then hands over to the
/// GameManager's enemy check.
/// </summary>
public class MySpawnTimer : MonoBehaviour {

	public List<Wave> ThisDayWaves = new List<Wave> ();

	[Header ("Pools")]
	public List<GameObject> grunts = new List<GameObject> ();
	public List<GameObject> exploders = new List<GameObject> ();
	public List<GameObject> tanks = new List<GameObject> ();

	public Transform[] spawnPoints = new Transform[0];

	GameManager gameManager;
	bool started;

	void Awake () {
		gameManager = GameObject.FindWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void StartSpawning () {
		if (!started) {
			started = true;
			StartCoroutine (Spawning ());
		}
	}

	IEnumerator Spawning () {
		for (int i = 0; i < ThisDayWaves.Count; i++) {
			// Each delay counts from the previous wave's deployment, so delays of 5 and 10 seconds
			// put the second wave at 15 seconds.
			yield return new WaitForSeconds (ThisDayWaves [i].timeInSecondsWhenToDeployWave);
			Deploy (grunts, ThisDayWaves [i].GruntsAmountWave);
			Deploy (exploders, ThisDayWaves [i].ExplodersAmountWave);
			Deploy (tanks, ThisDayWaves [i].TanksAmountWave);
		}
		gameManager.StartEnemyCheckCoroutine ();
	}

	void Deploy (List<GameObject> pool, int amount) {
		// Only inactive pool members are taken; if fewer are free than requested, the rest of the
		// amount is not deployed.
		for (int i = 0; i < pool.Count && amount > 0; i++) {
			if (!pool [i].activeSelf) {
				pool [i].transform.position = spawnPoints [Random.Range (0, spawnPoints.Length)].position;
				pool [i].SetActive (true);
				amount--;
			}
		}
	}
}
