/*
 * Scorecard held as two lists of rows, one for batting and one for bowling.
 */
using System.Collections.Generic;
using UnityEngine;




public struct ScoreCardInfo
{
    public List<ScoreCardSinglePlayer> battingScores;
    public List<ScoreCardSinglePlayer> bowlingScores;
}
