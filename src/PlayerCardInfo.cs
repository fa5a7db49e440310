using CoreData;
using UnityEngine;

/// <summary>
/// A player's card: name, role, grade and skills; tapping it tells the card's user.
/// </summary>
public class PlayerCardInfo : MonoBehaviour
{
    public void SetPlayerInfo(IPlayer player, ICardUser user) { throw new System.NotImplementedException(); }
}
