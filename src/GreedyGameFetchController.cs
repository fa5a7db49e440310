using UnityEngine;

/// <summary>
/// Fetches the ad sprite shown on the home screen.
/// </summary>
public class GreedyGameFetchController : MonoBehaviour
{
    public static GreedyGameFetchController greedyGame;

    public void GetGreedySprite() { throw new System.NotImplementedException(); }
}
