using UnityEngine;

/// <summary>
/// The leaderboards screen.
/// </summary>
public class LeaderBoardController : MonoBehaviour, IBackButtonSubscriber
{
    public void BackPressed() { throw new System.NotImplementedException(); }
}
