using UnityEngine;

/// <summary>
/// The pop-ups that say the player lacks coins, pechanium or energy, and the congratulations
/// pop-up after a purchase.
/// </summary>
public class NoResourceNotifier : MonoBehaviour, IBackButtonSubscriber
{
    public static NoResourceNotifier instance;

    public void OutOfCoin(int required) { throw new System.NotImplementedException(); }
    public void OutOfPechanium(int required) { throw new System.NotImplementedException(); }
    public void OutOfEnergy(int required) { throw new System.NotImplementedException(); }
    public void ShowCongratsPopUp(ConfirmData confirmData) { throw new System.NotImplementedException(); }
    public void Close() { throw new System.NotImplementedException(); }
    public void BackPressed() { throw new System.NotImplementedException(); }
}
