using System;
using System.Collections.Generic;
using UnityEngine;

namespace CoreData
{
    /// <summary>
    /// Keeps the season's league and tournament fixtures and answers which are played next.
    /// </summary>
    [Serializable]
    public class FixtureManager : IFixtureManager
    {
        [SerializeField]
        private List<Fixture> leagueFixture = new List<Fixture>();
        [SerializeField]
        private List<Fixture> tournamentFixture = new List<Fixture>();
        [SerializeField]
        private List<Fixture> gamerFixture = new List<Fixture>();
        [SerializeField]
        private bool isSemifinalSet;

        public List<Fixture> LeagueFixture { get { return leagueFixture; } }
        public List<Fixture> TournamentFixture { get { return tournamentFixture; } }
        public List<Fixture> GamerFixture { get { return gamerFixture; } }
        public bool IsSemifinalSet { get { return isSemifinalSet; } set { isSemifinalSet = value; } }

        public void SetYearFixture(YearFixture yearFixture) { throw new NotImplementedException(); }
        public bool IsLeagueCompleted() { throw new NotImplementedException(); }
        public bool IsSeasonCompleted() { throw new NotImplementedException(); }
        public bool IsGamerMatchNext() { throw new NotImplementedException(); }
        public Fixture NextPlayerMatch() { throw new NotImplementedException(); }
        public List<Fixture> NextAIMatches() { throw new NotImplementedException(); }
        public Fixture FirstSemifinal() { throw new NotImplementedException(); }
        public Fixture SecondSemifinal() { throw new NotImplementedException(); }
        public Fixture PlayOff() { throw new NotImplementedException(); }
        public Fixture Final() { throw new NotImplementedException(); }
        public int GetCurrentWeek() { throw new NotImplementedException(); }
        public void DumpFixture() { throw new NotImplementedException(); }
    }
}
