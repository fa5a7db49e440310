/*
 * Enumerates player traits: hand, batsman style, bowler style, swing side and an overall player
 * type. PlayerType and CoreBatsmanType share their first two names but differ after TECHNICAL.
 */
namespace CoreData
{
    public enum PlayerHand
    {
        LEFT_HAND,
        RIGHT_HAND
    }
    public enum CoreBatsmanType
    {
        AGGRESSIVE,
        TECHNICAL,
        SPECIALIST_BATSMAN,
        ALL_ROUNDER
    }


    public enum CoreBowlerType
    {
        SPINNER,
        PACER,
        OFF_SPINNER
    }
    
    public enum CoreSwingType
    {
        LEG,OFF
    }
    public enum PlayerType
    {
        AGGRESSIVE,
        TECHNICAL,
        SPINNER,
        PACER,
        ALL_ROUNDER_BATSMAN
    }
}
