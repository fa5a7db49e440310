using System;

/// <summary>
/// A request a friend sent: a gift (TURN), an ask (ASKFOR) or an invite, with its amount and
/// currency.
/// </summary>
public class Request
{
    public string RequestId { get; set; }
    public DateTime CreatedTime { get; set; }
    public IProfile Sender { get; set; }
    public RequestData RequestData { get; set; }
}

public class RequestData
{
    public string ActionType { get; set; }
    public string Amount { get; set; }
    public string Currency { get; set; }
}
