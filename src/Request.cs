using System;
using System.Globalization;

/// <summary>
/// A request a friend sent, as the inbox shows it: the app request with its sender's profile, its
/// time and its data read as RequestData. A gift is TURN, an ask ASKFOR, an invite SEND.
/// </summary>
public class Request : FBRequest
{
    public IProfile Sender { get; set; }

    public DateTime CreatedTime
    {
        get { return DateTime.Parse(created_time, CultureInfo.InvariantCulture); }
    }

    public RequestData RequestData
    {
        get { return (RequestData)Data; }
        set { Data = value; }
    }
}

/// <summary>
/// A request's data under the inbox's names: ActionType is the action type and Amount the
/// currency value, as the sender wrote them.
/// </summary>
public class RequestData : FBData
{
    public string ActionType
    {
        get { return action_type; }
        set { action_type = value; }
    }

    public string Amount
    {
        get { return currencyValue; }
        set { currencyValue = value; }
    }
}
