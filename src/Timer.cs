using UnityEngine;

/// <summary>
/// The day clock: started from the first-things-first overlay, it starts the spawner and the wave
/// slider, and brings the evening at the day's length.
/// </summary>
public class Timer : MonoBehaviour {

	public ManoWaveTimerInGame waveTimer;
	public float time;
	public bool started;
	public bool evening;

	GameManager gameManager;

	void Awake () {
		gameManager = GameObject.FindWithTag ("GameManager").GetComponent<GameManager> ();
		gameManager.timer = this;
	}

	public void StartTheTimer () {
		if (!started) {
			started = true;
			gameManager.mySpawnerTimer.StartSpawning ();
			waveTimer.enabled = true;
		}
	}

	void Update () {
		if (started && !evening) {
			time += Time.deltaTime;
			if (time >= gameManager.dayLenght) {
				evening = true;
				gameManager.AmbiantSoundTransistion ();
				gameManager.shaderColorChange.ColorChangeFast ();
				// The night sound follows once the 3 s colour change is over.
				Invoke ("Night", 3f);
			}
		}
	}

	void Night () {
		gameManager.NightTimeAmbiantSound ();
	}
}
