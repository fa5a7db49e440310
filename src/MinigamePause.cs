using UnityEngine;

/// <summary>
/// The minigame's pause panel, with the team and the innings so far.
/// </summary>
public class MinigamePause : MonoBehaviour
{
    public void SetTeamName(string teamName) { throw new System.NotImplementedException(); }
    public void SetCountryFlag(Sprite flag) { throw new System.NotImplementedException(); }
    public void SetUIData(ScoreCardInfo scoreCardInfo, Minigame.InningsInfo inningsInfo) { throw new System.NotImplementedException(); }
}
