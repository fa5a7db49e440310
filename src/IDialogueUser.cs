/// <summary>
/// Callback type taken by IDialogueManager's show methods; completion arrives through
/// DialogueCompleted.
/// </summary>
public interface IDialogueUser
{
    void DialogueCompleted();
}
