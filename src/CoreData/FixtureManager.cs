using System;
using System.Collections.Generic;
using UnityEngine;

namespace CoreData
{
    /// <summary>
    /// Keeps the season's league and tournament fixtures and answers which are played next. A week
    /// is current while any of its matches is unplayed; the gamer plays his match of the week
    /// first, the computer teams' matches of that week follow.
    /// </summary>
    [Serializable]
    public class FixtureManager : IFixtureManager
    {
        private const int FIRST_SEMIFINAL = 0;
        private const int SECOND_SEMIFINAL = 1;
        private const int PLAY_OFF = 2;
        private const int FINAL = 3;

        [SerializeField]
        private List<Fixture> leagueFixture = new List<Fixture>();
        [SerializeField]
        private List<Fixture> tournamentFixture = new List<Fixture>();
        [SerializeField]
        private bool isSemifinalSet;

        public List<Fixture> LeagueFixture { get { return leagueFixture; } }
        public List<Fixture> TournamentFixture { get { return tournamentFixture; } }

        /// <summary>
        /// The gamer's league matches, week by week.
        /// </summary>
        public List<Fixture> GamerFixture
        {
            get { return leagueFixture.FindAll(fixture => fixture.Match.IsGamerMatch); }
        }

        /// <summary>
        /// Set once the league table has put its top four into the semifinals.
        /// </summary>
        public bool IsSemifinalSet { get { return isSemifinalSet; } set { isSemifinalSet = value; } }

        public void SetYearFixture(YearFixture yearFixture)
        {
            leagueFixture = yearFixture.leagueFixture;
            tournamentFixture = yearFixture.tournamentFixture;
            isSemifinalSet = false;
        }

        public bool IsLeagueCompleted()
        {
            return leagueFixture.TrueForAll(fixture => fixture.Match.IsCompleted);
        }

        /// <summary>
        /// True once the league and the tournament's final are both played.
        /// </summary>
        public bool IsSeasonCompleted()
        {
            return IsLeagueCompleted() && tournamentFixture.Count > FINAL && Final().Match.IsCompleted;
        }

        /// <summary>
        /// Whether the gamer has an unplayed league match in the current week.
        /// </summary>
        public bool IsGamerMatchNext()
        {
            int week = GetCurrentWeek();
            return leagueFixture.Exists(fixture => fixture.WeekNumber == week && fixture.Match.IsGamerMatch && !fixture.Match.IsCompleted);
        }

        /// <summary>
        /// The gamer's first unplayed match, league then tournament; once he has none left, his last
        /// league match.
        /// </summary>
        public Fixture NextPlayerMatch()
        {
            Fixture next = leagueFixture.Find(fixture => fixture.Match.IsGamerMatch && !fixture.Match.IsCompleted);
            if (next == null)
            {
                next = tournamentFixture.Find(fixture => fixture.Match.IsGamerMatch && !fixture.Match.IsCompleted);
            }
            if (next == null)
            {
                next = leagueFixture.FindLast(fixture => fixture.Match.IsGamerMatch);
            }
            return next;
        }

        /// <summary>
        /// The computer teams' unplayed league matches before the gamer's next one: the rest of
        /// the current week, and the week after it when he sits that one out.
        /// </summary>
        public List<Fixture> NextAIMatches()
        {
            Fixture gamerNext = leagueFixture.Find(fixture => fixture.Match.IsGamerMatch && !fixture.Match.IsCompleted);
            int beforeWeek = gamerNext != null ? gamerNext.WeekNumber : int.MaxValue;
            return leagueFixture.FindAll(fixture => fixture.WeekNumber < beforeWeek && !fixture.Match.IsGamerMatch && !fixture.Match.IsCompleted);
        }

        /// <summary>
        /// Qualifier 1: first against second of the table; its winner goes to the final, its loser
        /// to the play-off.
        /// </summary>
        public Fixture FirstSemifinal() { return tournamentFixture[FIRST_SEMIFINAL]; }

        /// <summary>
        /// The eliminator: third against fourth; its winner goes to the play-off.
        /// </summary>
        public Fixture SecondSemifinal() { return tournamentFixture[SECOND_SEMIFINAL]; }

        public Fixture PlayOff() { return tournamentFixture[PLAY_OFF]; }

        public Fixture Final() { return tournamentFixture[FINAL]; }

        /// <summary>
        /// The week of the first unplayed match, league before tournament; the last week once all
        /// are played.
        /// </summary>
        public int GetCurrentWeek()
        {
            Fixture next = leagueFixture.Find(fixture => !fixture.Match.IsCompleted);
            if (next == null)
            {
                next = tournamentFixture.Find(fixture => !fixture.Match.IsCompleted);
            }
            if (next != null)
            {
                return next.WeekNumber;
            }
            if (tournamentFixture.Count > 0)
            {
                return tournamentFixture[tournamentFixture.Count - 1].WeekNumber;
            }
            return leagueFixture.Count > 0 ? leagueFixture[leagueFixture.Count - 1].WeekNumber : 0;
        }

        /// <summary>
        /// Writes every fixture, its teams and its result to the log.
        /// </summary>
        public void DumpFixture()
        {
            List<Fixture> all = new List<Fixture>(leagueFixture);
            all.AddRange(tournamentFixture);
            for (int i = 0; i < all.Count; i++)
            {
                IMatch match = all[i].Match;
                Debug.Log("Week " + all[i].WeekNumber + " " + all[i].Stage + ": " + match.HomeTeamId + " v " + match.AwayTeamId
                    + (match.IsCompleted ? " " + match.GetSummary() + ", " + match.MatchResult() : ""));
            }
        }
    }
}
