/*
 * Each time this object is enabled, it credits its fang and tooth amounts through Money.AddMoney.
 */
using UnityEngine;

public class IAPReward : MonoBehaviour {

    public Money money;
    public int teethAmount;
    public int fangsAmount;

	private void OnEnable()
    {
        money.AddMoney(fangsAmount, teethAmount);
    }



}
