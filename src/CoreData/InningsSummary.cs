/*
 * Holds one side's innings as serialized fields that callers fill through open setters; Match
 * reads Run, WicketGone and BallPlayed from it to build its summary text and its result.
 */
using System;
using UnityEngine;

namespace CoreData
{
    /// <summary>
    /// One team's innings of a match: its score cards and its runs, wickets and balls.
    /// </summary>
    [Serializable]
    public class InningsSummary
    {
        [SerializeField]
        private ScoreCard.BattingScoreCard battingScoreCard;
        [SerializeField]
        private ScoreCard.BowlingScoreCard bowlingScoreCard;
        [SerializeField]
        private int run;
        [SerializeField]
        private int wicketGone;
        [SerializeField]
        private int ballPlayed;

        public ScoreCard.BattingScoreCard BattingScoreCard { get { return battingScoreCard; } set { battingScoreCard = value; } }
        public ScoreCard.BowlingScoreCard BowlingScoreCard { get { return bowlingScoreCard; } set { bowlingScoreCard = value; } }
        public int Run { get { return run; } set { run = value; } }
        public int WicketGone { get { return wicketGone; } set { wicketGone = value; } }
        /// <summary>
        /// Counts single balls, not overs: Match shows 110 balls as 18.2, since 110 / 6 = 18 overs
        /// and 110 % 6 = 2 balls.
        /// </summary>
        public int BallPlayed { get { return ballPlayed; } set { ballPlayed = value; } }
    }
}
