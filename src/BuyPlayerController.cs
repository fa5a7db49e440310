using CoreData;
using UnityEngine;

/// <summary>
/// Buying a player: pick a class pack and pay for a player generated from it.
/// </summary>
public class BuyPlayerController : MonoBehaviour, IBackButtonSubscriber
{
    public void ClassSelected(ClassPackInfoNew pack, bool isLocked, PlayerGrade grade) { throw new System.NotImplementedException(); }
    public void ShowLockedInfo(PlayerGrade grade) { throw new System.NotImplementedException(); }
    public void BackPressed() { throw new System.NotImplementedException(); }
}
