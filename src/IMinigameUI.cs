/// <summary>
/// Single query reporting whether super is activated in the minigame UI.
/// </summary>
public interface IMinigameUI
{
    bool IsSuperActivated();
}
