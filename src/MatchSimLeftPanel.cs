using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The match screen's left panel: the score, the innings' status and the score card, pause and
/// next-innings buttons.
/// </summary>
public class MatchSimLeftPanel : MonoBehaviour
{
    public Button scoreCardButton;
    public Button UnPauseButton;
    public Button tapToContinue;

    public void ScoreCardUpdate(ScoreCardInfo scoreCardInfo) { throw new System.NotImplementedException(); }
    public void SetAtInningsStart(InningsStartInfo inningsStartInfo) { throw new System.NotImplementedException(); }
    public void SetInningsStatus(Minigame.InningsInfo inningsInfo) { throw new System.NotImplementedException(); }
}
