/// <summary>
/// Gift screen tabs for sending or asking, plus a happy or angry talking mode.
/// </summary>
public enum Tab
{
    SEND_GIFT,
    ASK_FOR_GIFT
}

public enum TalkingMode
{
    HAPPY,
    ANGRY
}
