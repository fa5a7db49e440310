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
            get { throw new NotImplementedException(); }
        }

        public bool IsCompleted { get { return isCompleted; } }
        public bool IsHomeTeamWon { get { return isHomeTeamWon; } set { isHomeTeamWon = value; } }
        public bool IsGamerMatch { get { return isGamerMatch; } set { isGamerMatch = value; } }
        public bool IsHomeBattingFirst { get { return isHomeBattingFirst; } set { isHomeBattingFirst = value; } }
        public void SetIsCompleted() { isCompleted = true; }
        public void SetIsHomeTeamWon() { isHomeTeamWon = true; }
        public InningsSummary HomeInningsSummary { get { return homeInningsSummary; } set { homeInningsSummary = value; } }
        public InningsSummary AwayInningsSummary { get { return awayInningsSummary; } set { awayInningsSummary = value; } }
        public string GetSummary() { throw new NotImplementedException(); }
        public string MatchResult() { throw new NotImplementedException(); }
    }
}
