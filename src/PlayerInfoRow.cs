using CoreData;
using UnityEngine;

/// <summary>
/// One player's row in a squad panel: name, role and rating, and during a match his score or
/// bowling spell.
/// </summary>
public class PlayerInfoRow : MonoBehaviour
{
    public void ShowPlayerInfoOfTeam(IPlayer player, int teamId) { throw new System.NotImplementedException(); }
    public void BatsmanOnPitch(ScoreCard.BattingSCEntry battingEntry) { throw new System.NotImplementedException(); }
    public void UpdateRun() { throw new System.NotImplementedException(); }
    public void UpdateBowlingSpell() { throw new System.NotImplementedException(); }
    public void HighlightRow() { throw new System.NotImplementedException(); }
    public void ResetRow(Sprite custom) { throw new System.NotImplementedException(); }
    public void ShotEffect() { throw new System.NotImplementedException(); }
    public void wicketEffect() { throw new System.NotImplementedException(); }
    public void EnablePlayAsPlayer() { throw new System.NotImplementedException(); }
    public void DisablePlayAsPlayer() { throw new System.NotImplementedException(); }
    public void EnableInteraction() { throw new System.NotImplementedException(); }
    public void DisableInteraction() { throw new System.NotImplementedException(); }
    public void SetOpacity(float opacity) { throw new System.NotImplementedException(); }
}
