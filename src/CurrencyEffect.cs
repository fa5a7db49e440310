using UnityEngine;

/// <summary>
/// Coins flying from where they were won to the coin panel, or back out of it when spent.
/// </summary>
public class CurrencyEffect : MonoBehaviour
{
    public static CurrencyEffect instance;

    public void CoinEffect(GameObject from, GameObject to) { throw new System.NotImplementedException(); }
    public void CoinReverse() { throw new System.NotImplementedException(); }
}
