/*
 * Accepts an IPlayer delivered from the buy segment.
 */
using CoreData;

public interface IClubHouse
{
    void ReceiveFromBuySegment(IPlayer player);
}
