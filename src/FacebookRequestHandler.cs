/*
 * Builds and sends the game's Facebook app requests. Every public send and ask method goes through
 * SendGift or AskGift into MakeRequest, which packs the action type, currency and amount as text
 * into an FBData. SendRequest then hands the FBRequest to FB.AppRequest with that data as JSON. An
 * invite builds its FBData by hand with only an action type. The outcome is only logged and is
 * never returned to the caller.
 */
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

/// <summary>
/// Sends the game's Facebook requests: invites, gifts of coins, pechanium and energy, and asks for
/// them.
/// </summary>
public class FacebookRequestHandler
{
    /// <summary>
    /// What an ask asks for: as much as a friend's gift of that currency gives.
    /// </summary>
    const int ASK_COIN_VALUE = 30;
    const int ASK_PECHANIUM_VALUE = 1;
    const int ASK_ENERGY_VALUE = 20;

    /// <summary>
    /// With no recipients, Facebook lets the player pick the friends to invite.
    /// </summary>
    public void InviteFrineds(List<string> recipients)
    {
        FBData fbData = new FBData();
        // Only the action type is set, so an invite carries no currency or amount.
        fbData.Action_type = OGActionType.SEND.ToString();

        FBRequest request = new FBRequest();
        request.To = recipients;
        request.Message = "Come and play with me!";
        request.Title = "Select to send invite";
        request.Data = fbData;
        SendRequest(request);
    }

    public void SendCoinGift(List<string> recipients, int amount)
    {
        SendGift(recipients, Currency.COIN, amount, " coins");
    }

    public void SendPechaniumGift(List<string> recipients, int amount)
    {
        SendGift(recipients, Currency.PECHANIUM, amount, " pechanium");
    }

    public void SendEnergyGift(List<string> recipients, int amount)
    {
        SendGift(recipients, Currency.ENERGY, amount, " energy");
    }

    public void AskCoinGift(List<string> recipients)
    {
        AskGift(recipients, Currency.COIN, ASK_COIN_VALUE, " coins");
    }

    public void AskPechaniumGift(List<string> recipients)
    {
        AskGift(recipients, Currency.PECHANIUM, ASK_PECHANIUM_VALUE, " pechanium");
    }

    public void AskEnergyGift(List<string> recipients)
    {
        AskGift(recipients, Currency.ENERGY, ASK_ENERGY_VALUE, " energy");
    }

    void SendGift(List<string> recipients, Currency currency, int amount, string currencyText)
    {
        FBRequest request = MakeRequest(recipients, OGActionType.TURN, currency, amount);
        // For example, SendCoinGift(ids, 50) gives "Here are 50 coins for you", because
        // currencyText brings its own leading space.
        request.Message = "Here are " + amount + currencyText + " for you";
        request.Title = "You got some gift!";
        SendRequest(request);
    }

    void AskGift(List<string> recipients, Currency currency, int amount, string currencyText)
    {
        FBRequest request = MakeRequest(recipients, OGActionType.ASKFOR, currency, amount);
        request.Message = "ask for " + amount + currencyText;
        // No space follows "for" because currencyText starts with one, so an energy ask is titled
        // "asked for energy".
        request.Title = "asked for" + currencyText;
        SendRequest(request);
    }

    FBRequest MakeRequest(List<string> recipients, OGActionType actionType, Currency currency, int amount)
    {
        FBData fbData = new FBData();
        // Enum names travel as text, such as "TURN" for a gift and "ASKFOR" for an ask, so
        // whatever reads the data must compare against these names.
        fbData.Action_type = actionType.ToString();
        fbData.Currency = currency.ToString();
        fbData.CurrencyValue = amount.ToString();

        FBRequest request = new FBRequest();
        request.To = recipients;
        // Filters, ExcludeIds and MaxRecipients stay null from the FBRequest constructor, while
        // Message and Title stay empty until the caller fills them.
        request.Data = fbData;
        return request;
    }

    /// <summary>
    /// The request's data travels as JSON text, which the receiver reads back as RequestData.
    /// </summary>
    void SendRequest(FBRequest request)
    {
        FB.AppRequest(
            request.Message,
            request.To,
            request.Filters,
            request.ExcludeIds,
            request.MaxRecipients,
            JsonUtility.ToJson(request.Data),
            request.Title,
            result =>
            {
                // A failed request is only written to the log, and no caller is told about it.
                if (result.Error != null)
                {
                    Debug.Log(result.Error);
                    return;
                }
                // On success only the raw response is logged, and no request id is kept.
                Debug.Log(result.RawResult);
            });
    }
}
