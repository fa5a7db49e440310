using System.Collections.Generic;
using CoreData;

/// <summary>
/// Makes the league's round robin: every team meets every other once, each team playing once a
/// week.
/// </summary>
public class FixtureGenerator : IFixtureGenerator
{
    public YearFixture GenerateRoundRobinFixtures(int numberOfTeams, MatchType matchType, List<int> teamIds)
    {
        throw new System.NotImplementedException();
    }
}
