/*
 * Player entry for display: the player, its availability, performance text and a not-out flag.
 */
using CoreData;

public struct UIPlayer
{
    public IPlayer player;
    public bool isAvailable;
    public string performanceText;
    public bool isNotOut;
}
