/*
 * Shows a list of dialogue lines or one instant line to an IDialogueUser; ShowDialogue's mode
 * defaults to HAPPY.
 */
using System.Collections.Generic;

public interface IDialogueManager
{
    void ShowDialogue(List<string> dialogues, IDialogueUser user, TalkingMode mode = TalkingMode.HAPPY);
    void ShowDialogueInstant(string dialogues, IDialogueUser user);
    void HideDialogueManager();
}
