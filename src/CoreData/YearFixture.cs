using System;
using System.Collections.Generic;

namespace CoreData
{
    /// <summary>
    /// A season's schedule: the league's round robin, then the tournament's knockout matches.
    /// </summary>
    [Serializable]
    public class YearFixture
    {
        public List<Fixture> leagueFixture = new List<Fixture>();
        public List<Fixture> tournamentFixture = new List<Fixture>();
    }
}
