using CoreData;
using UnityEngine;

/// <summary>
/// The club house: team management, buying and selling players.
/// </summary>
public class ClubHouseMainController : MonoBehaviour, IBackButtonSubscriber, IClubHouse
{
    public void ReceiveFromBuySegment(IPlayer player) { throw new System.NotImplementedException(); }
    public void BackPressed() { throw new System.NotImplementedException(); }
}
