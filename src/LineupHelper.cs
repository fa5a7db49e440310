using System.Collections.Generic;
using CoreData;

/// <summary>
/// Keeps a side's batting order during a match and builds the choices of the next batsman and of
/// the next over's bowler.
/// </summary>
public class LineupHelper
{
    public void Initiate(List<int> battingLineup, List<int> bowlingLineup, List<int> fieldingLineup, IPlayerManager playerManager) { throw new System.NotImplementedException(); }
    public void BatsmanOut(int playerId) { throw new System.NotImplementedException(); }
    public void BatsmanSelected(int playerId) { throw new System.NotImplementedException(); }
    public void BowlerSelected(int playerId) { throw new System.NotImplementedException(); }
    public List<int> GetUpdatedLineup() { throw new System.NotImplementedException(); }
    public NextPlayerData GetNextBatsmanSelectionConfig(int energyCost) { throw new System.NotImplementedException(); }
    public NextPlayerData GetBowlerSelectionConfig(int over, int energyCost, ScoreCard.BowlingScoreCard bowlingScoreCard) { throw new System.NotImplementedException(); }
}
