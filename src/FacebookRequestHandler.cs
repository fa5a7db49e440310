using System.Collections.Generic;

/// <summary>
/// Sends the game's Facebook requests: invites, gifts of coins, pechanium and energy, and asks for
/// them.
/// </summary>
public class FacebookRequestHandler
{
    public void InviteFrineds(List<string> recipients) { throw new System.NotImplementedException(); }
    public void SendCoinGift(List<string> recipients, int amount) { throw new System.NotImplementedException(); }
    public void SendPechaniumGift(List<string> recipients, int amount) { throw new System.NotImplementedException(); }
    public void SendEnergyGift(List<string> recipients, int amount) { throw new System.NotImplementedException(); }
    public void AskCoinGift(List<string> recipients) { throw new System.NotImplementedException(); }
    public void AskPechaniumGift(List<string> recipients) { throw new System.NotImplementedException(); }
    public void AskEnergyGift(List<string> recipients) { throw new System.NotImplementedException(); }
}
