using UnityEngine;

/// <summary>
/// The coins a batsman can hit for a bonus during the minigame.
/// </summary>
public class CoinConsumableController : MonoBehaviour
{
    public void DisableCoins() { throw new System.NotImplementedException(); }
}
