/*
 * Receives the chosen IPlayer together with its PlayerCardInfo.
 */
using CoreData;

public interface ICardUser
{
    void CardSelected(IPlayer player, PlayerCardInfo cardInfo);
}
