using System.Collections.Generic;
using CoreData;

/// <summary>
/// Makes the league's round robin: every team meets every other once, each team playing once a
/// week. The knockout matches that follow get their teams once the league table is known.
/// </summary>
public class FixtureGenerator : IFixtureGenerator
{
    /// <summary>Stands in for the missing opponent when the number of teams is odd.</summary>
    private const int BYE = -1;

    /// <summary>
    /// The circle method: the first team stays put and the others turn one place each week, so
    /// week w pairs the i-th team from the front with the i-th from the back.
    /// </summary>
    public YearFixture GenerateRoundRobinFixtures(int numberOfTeams, MatchType matchType, List<int> teamIds)
    {
        YearFixture yearFixture = new YearFixture();
        List<int> circle = new List<int>(teamIds.GetRange(0, numberOfTeams));
        if (circle.Count % 2 == 1)
        {
            circle.Add(BYE);
        }
        int weeks = circle.Count - 1;
        int half = circle.Count / 2;
        for (int week = 1; week <= weeks; week++)
        {
            for (int i = 0; i < half; i++)
            {
                int first = circle[i];
                int second = circle[circle.Count - 1 - i];
                if (first == BYE || second == BYE)
                {
                    continue;
                }
                // Home and away alternate, so each team plays about half its matches at home: the
                // fixed team by week, the others by their place in the circle.
                bool firstAtHome = i == 0 ? week % 2 == 0 : i % 2 == 0;
                Match match = firstAtHome ? new Match(first, second, matchType) : new Match(second, first, matchType);
                yearFixture.leagueFixture.Add(new Fixture(match, FixtureStage.REGULAR, week));
            }
            int last = circle[circle.Count - 1];
            circle.RemoveAt(circle.Count - 1);
            circle.Insert(1, last);
        }

        // Qualifier 1, the eliminator, the play-off between the loser of the one and the winner of
        // the other, and the final; their teams are filled in from the table and the results.
        yearFixture.tournamentFixture.Add(new Fixture(new Match(-1, -1, matchType), FixtureStage.SEMI_FINAL, weeks + 1));
        yearFixture.tournamentFixture.Add(new Fixture(new Match(-1, -1, matchType), FixtureStage.SEMI_FINAL, weeks + 1));
        yearFixture.tournamentFixture.Add(new Fixture(new Match(-1, -1, matchType), FixtureStage.PLAY_OFF, weeks + 2));
        yearFixture.tournamentFixture.Add(new Fixture(new Match(-1, -1, matchType), FixtureStage.FINAL, weeks + 3));
        return yearFixture;
    }
}
