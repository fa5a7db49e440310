using System;
using UnityEngine;

namespace CoreData
{
    /// <summary>
    /// A match between two teams, held by id, with its two innings once played.
    /// </summary>
    [Serializable]
    public class Match : IMatch
    {
        [SerializeField]
        private int homeTeamId;
        [SerializeField]
        private int awayTeamId;
        [SerializeField]
        private MatchType matchType;
        [SerializeField]
        private bool isCompleted;
        [SerializeField]
        private bool isHomeTeamWon;
        [SerializeField]
        private bool isGamerMatch;
        [SerializeField]
        private bool isHomeBattingFirst;
        [SerializeField]
        private InningsSummary homeInningsSummary;
        [SerializeField]
        private InningsSummary awayInningsSummary;

        public Match() : this(-1, -1, MatchType.T20) { }

        public Match(int homeTeamId, int awayTeamId, MatchType matchType)
        {
            this.homeTeamId = homeTeamId;
            this.awayTeamId = awayTeamId;
            this.matchType = matchType;
            isHomeBattingFirst = true;
            homeInningsSummary = new InningsSummary();
            awayInningsSummary = new InningsSummary();
        }

        public int HomeTeamId { get { return homeTeamId; } set { homeTeamId = value; } }
        public int AwayTeamId { get { return awayTeamId; } set { awayTeamId = value; } }
        public MatchType MatchType { get { return matchType; } }

        /// <summary>
        /// Balls of one innings: 20 overs in a T20, 50 in an ODI, 90 in a day's play of a test.
        /// </summary>
        public int TotalBallToPlay
        {
            get
            {
                switch (matchType)
                {
                    case MatchType.ODI:
                        return 50 * 6;
                    case MatchType.TEST:
                        return 90 * 6;
                    default:
                        return 20 * 6;
                }
            }
        }

        public bool IsCompleted { get { return isCompleted; } }
        public bool IsHomeTeamWon { get { return isHomeTeamWon; } set { isHomeTeamWon = value; } }
        public bool IsGamerMatch { get { return isGamerMatch; } set { isGamerMatch = value; } }
        public bool IsHomeBattingFirst { get { return isHomeBattingFirst; } set { isHomeBattingFirst = value; } }
        public void SetIsCompleted() { isCompleted = true; }
        public void SetIsHomeTeamWon() { isHomeTeamWon = true; }
        public InningsSummary HomeInningsSummary { get { return homeInningsSummary; } set { homeInningsSummary = value; } }
        public InningsSummary AwayInningsSummary { get { return awayInningsSummary; } set { awayInningsSummary = value; } }

        /// <summary>
        /// Both innings in batting order, e.g. "Home Team 145/3 (20.0) - Away Team 120/10 (18.2)".
        /// The sides are named "Home Team" and "Away Team" for the caller to replace.
        /// </summary>
        public string GetSummary()
        {
            if (isHomeBattingFirst)
            {
                return InningsText("Home Team", homeInningsSummary) + " - " + InningsText("Away Team", awayInningsSummary);
            }
            return InningsText("Away Team", awayInningsSummary) + " - " + InningsText("Home Team", homeInningsSummary);
        }

        /// <summary>
        /// The result, e.g. "Home Team won by 12 runs" or "Away Team won by 4 wickets". The sides are
        /// named "Home Team" and "Away Team" for the caller to replace with the teams' names.
        /// </summary>
        public string MatchResult()
        {
            if (!isCompleted)
            {
                return "Home Team vs Away Team";
            }
            string winner = isHomeTeamWon ? "Home Team" : "Away Team";
            InningsSummary winnerInnings = isHomeTeamWon ? homeInningsSummary : awayInningsSummary;
            InningsSummary loserInnings = isHomeTeamWon ? awayInningsSummary : homeInningsSummary;
            bool winnerBattedFirst = isHomeTeamWon == isHomeBattingFirst;
            int runMargin = winnerInnings.Run - loserInnings.Run;
            if (runMargin <= 0)
            {
                return winner + " won the tied match";
            }
            if (winnerBattedFirst)
            {
                return winner + " won by " + runMargin + (runMargin == 1 ? " run" : " runs");
            }
            int wicketsLeft = 10 - winnerInnings.WicketGone;
            return winner + " won by " + wicketsLeft + (wicketsLeft == 1 ? " wicket" : " wickets");
        }

        private static string InningsText(string side, InningsSummary innings)
        {
            return side + " " + innings.Run + "/" + innings.WicketGone + " (" + (innings.BallPlayed / 6) + "." + (innings.BallPlayed % 6) + ")";
        }
    }
}
