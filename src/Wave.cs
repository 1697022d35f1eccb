using UnityEngine;

/// <summary>
/// One wave of a day: how many of each enemy, and the seconds after the previous wave when it deploys.
/// </summary>
[System.Serializable]
public class Wave {

	public int dayThatThisWaveBelongs;

	public int GruntsAmountWave;
	public int ExplodersAmountWave;
	public int TanksAmountWave;

	public float timeInSecondsWhenToDeployWave;

	public Wave GetWave () {
		return (Wave)MemberwiseClone ();
	}
}
