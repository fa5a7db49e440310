/// <summary>
/// Callback type accepted by IRoulleteManager.RunRoullete; completion delivers a CardPack.
/// </summary>
public interface IRoulleteUser
{
    void RoulleteCompleted(CardPack item);
}
