using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The slot machine: the lever costs one duck; three reels each stop on one of five symbols
/// (0 teeth, 1 ducks, 2 weapon mod, 3 present, 4 fangs); three equal symbols win that prize.
/// </summary>
public class SlotMachineMano : MonoBehaviour
{
    public DuckAmountManager duckAmountManager;
    public Text ducksCount;
    public Slot777Mano slot777Mano;

    [Header("- Reels -")]
    // One icon per symbol, in the order above; clones scroll down each reel.
    public SpinMano[] symbolIcons;
    public Transform[] reels;
    public float iconStartHeight = 200f;
    public float iconInterval = 0.1f;
    public float spinTime = 1.5f;
    public float reelDelay = 0.5f;

    public bool spinning;
    public int[] result = new int[3];

    SpinMano[] shown = new SpinMano[3];

    void Start()
    {
        ducksCount.text = duckAmountManager.ducksAmount.ToString();
    }

    /// <summary>
    /// The lever: a spin for one duck, or the not-enough popup.
    /// </summary>
    public void Lever()
    {
        if (spinning)
            return;

        if (duckAmountManager.ducksAmount >= 1)
        {
            duckAmountManager.SubstractDucks(1);
            ducksCount.text = duckAmountManager.ducksAmount.ToString();
            StartWithoutDuckCheck();
        }
        else
        {
            slot777Mano.PopUpNotEnough();
        }
    }

    // Leaving the page stops the spin's coroutine; the lever must work again on return.
    void OnDisable()
    {
        spinning = false;
    }

    public void StartWithoutDuckCheck()
    {
        if (spinning)
            return;
        spinning = true;
        for (int r = 0; r < reels.Length; r++)
        {
            result[r] = Random.Range(0, symbolIcons.Length);
        }
        StartCoroutine(Spin());
    }

    IEnumerator Spin()
    {
        // Last spin's icons scroll away and destroy themselves.
        for (int r = 0; r < reels.Length; r++)
        {
            if (shown[r] != null)
                shown[r].Stop = false;
            shown[r] = null;
        }

        float t = 0f;
        int stopped = 0;
        while (stopped < reels.Length)
        {
            for (int r = stopped; r < reels.Length; r++)
            {
                Icon(r, Random.Range(0, symbolIcons.Length));
            }
            yield return new WaitForSeconds(iconInterval);
            t += iconInterval;

            while (stopped < reels.Length && t >= spinTime + stopped * reelDelay)
            {
                shown[stopped] = Icon(stopped, result[stopped]);
                shown[stopped].Stop = true;
                stopped++;
            }
        }
        spinning = false;

        if (result[0] == result[1] && result[1] == result[2])
        {
            switch (result[0])
            {
                case 0: slot777Mano.ToothWinPopUp(); break;
                case 1: slot777Mano.DucksWinPopUp(); break;
                case 2: slot777Mano.WeaponModWinPopUp(); break;
                case 3: slot777Mano.PresentWinPopUp(); break;
                case 4: slot777Mano.FangsWinPopUp(); break;
            }
        }
    }

    SpinMano Icon(int reel, int symbol)
    {
        SpinMano icon = Instantiate(symbolIcons[symbol]);
        icon.gameObject.SetActive(true);
        icon.Stop = false;
        icon.transform.parent = reels[reel];
        icon.transform.localPosition = new Vector3(0f, iconStartHeight, 0f);
        return icon;
    }
}
