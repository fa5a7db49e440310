/// <summary>
/// Chooses between the main squad panel and the substitutes panel.
/// </summary>
public enum SquadPanelType
{
    MAIN_SQUAD,
    SUBSTITUTE
}
