using UnityEngine;

/// <summary>
/// Selling a player of the team for his price.
/// </summary>
public class SellSegmentController : MonoBehaviour, IBackButtonSubscriber
{
    public void SelectedPlayerId(int playerId) { throw new System.NotImplementedException(); }
    public void BackPressed() { throw new System.NotImplementedException(); }
}
