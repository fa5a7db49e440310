using UnityEngine;

/// <summary>
/// The coins a batsman can hit for a bonus during the minigame; each coin is a child object.
/// </summary>
public class CoinConsumableController : MonoBehaviour
{
    public void DisableCoins()
    {
        foreach (Transform coin in transform)
        {
            coin.gameObject.SetActive(false);
        }
    }
}
