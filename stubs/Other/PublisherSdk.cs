// Stand-in for the publisher's ad and billing layer (IDBao, ItemId, UIGame, CustomTest): logs what it is asked; payments answer unpaid.
using UnityEngine;

public enum ItemId { item6 = 6, item7 = 7, item8 = 8 }

public class IDBao : MonoBehaviour
{
    public static IDBao _Instnce;
    public int Id;            // channel
    public ItemId m_payCode;

    void Awake() => _Instnce = this;

    public void ShowAd() => Debug.Log("IDBao: ShowAd");
    public void NOShowAd() => Debug.Log("IDBao: NOShowAd");
    public void mmHandle() => Debug.Log("IDBao: mmHandle " + m_payCode + ": unpaid");

    // The publisher's exit dialog: the game's own popup then asks, and its Exit for good quits.
    public void QuitGame() => Debug.Log("IDBao: QuitGame");
}

public class UIGame : MonoBehaviour
{
    public static UIGame _Instance;

    void Awake() => _Instance = this;

    public void ShowTGJL() => Debug.Log("UIGame: ShowTGJL");
    public void ShowFHLB() => Debug.Log("UIGame: ShowFHLB");
}

public static class CustomTest
{
    public static void AddCountByTody() => Debug.Log("CustomTest: AddCountByTody");
}
