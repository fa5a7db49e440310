/// <summary>
/// Two parameterless callbacks, one for a batting boost, one for bowling.
/// </summary>
public interface ICardUIUser
{
    void BattingBoosted();
    void BowlingBoosted();
}
