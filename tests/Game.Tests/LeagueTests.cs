/*
 * Tests the league season: matches played through the UI or by calling the controller's simulation
 * directly, the league table, the knockout tournament, and the season's end and rollover, plus the
 * fixture generator and manager on their own. Career tests begin with NewCareer, then NewSeason
 * marks the guided match done and passes the season start and board objective screens to reach the
 * league. PlayTheLeague completes every league fixture with the computer's simulation whoever
 * plays. Restart resets the engine and reloads the saved career through the data load scene, so
 * checks after it test what was saved. Two tests build a FixtureGenerator or FixtureManager with
 * no scene at all.
 */
using System.Collections.Generic;
using System.Linq;
using CoreData;
using UnityEngine;
using Xunit;

public class LeagueTests : GameTest
{
    GameController Controller => GameController.Controller();
    DataManager Data => Controller.DataManager;
    FixtureManager Fixtures => Data.FixtureManager;

    /// <summary>A new career, as the player makes one, ending on the home screen.</summary>
    void NewCareer()
    {
        // Unlike the helper in the home tests, GameFirstScene is always opened here, since each
        // test starts with no controller.
        Open("GameFirstScene");
        Open(Scenes.PLAYER_CREATION);
        Do("type enterNameField Alice");
        Do("tap confirmButton");
        Engine.Step(10);
    }

    /// <summary>A career past its guided first match, entering its season: the season start and the board's objectives, then the league.</summary>
    void NewSeason()
    {
        NewCareer();
        // Marking the guided match done makes play lead to squad selection; the two continue taps
        // pass the season start and the board's objectives, and 40 steps let the league scene
        // settle.
        Data.TutorialController.GuidedMatchDone();
        Open(Scenes.SEASON_START);
        Do("tap continueButton");
        Do("tap continueButton");
        Engine.Step(40);
    }

    /// <summary>The game quit and started again on the saved career.</summary>
    void Restart()
    {
        // Engine.Reset clears what is loaded, so the scene table is registered again as the base
        // constructor does; the data folder variable is left unchanged, so the data load scene
        // reads the saved career.
        Engine.Reset();
        SceneTable.Register();
        Open("GameFirstScene");
        Open(Scenes.DATA_LOAD_SCENE);
        Engine.Step(10);
    }

    /// <summary>Every league match, simulated as the computer's are.</summary>
    void PlayTheLeague()
    {
        foreach (Fixture fixture in Fixtures.LeagueFixture)
        {
            // The gamer's own fixtures are simulated too, so the whole league ends without any
            // match scene.
            Controller.SimulateAIMatch(fixture);
        }
    }

    ITeam Team(int teamId) => Data.TeamManager.getTeam(teamId);

    [Fact]
    public void LeagueHomeShowsTheWeeksMatchAndPlayGoesToTheGuidedMatchFirstThenToTheSquad()
    {
        NewCareer();
        // GoToStadiumHomeNew is the controller's entry to the stadium; after 40 steps the league
        // home shows the week's match.
        Controller.GoToStadiumHomeNew();
        Engine.Step(40);
        Assert.Equal(Scenes.LEAGUE_HOME, ActiveScene);
        // The host's show output lists labels as "name: text", so both team names of the next
        // gamer match must appear among them.
        IMatch next = Fixtures.NextPlayerMatch().Match;
        string shown = Do("show");
        Assert.Contains("homeTeamName: " + Team(next.HomeTeamId).Name, shown);
        Assert.Contains("awayTeamName: " + Team(next.AwayTeamId).Name, shown);
        Do("tap playButton");
        Engine.Step(5);
        // The first play leads to the guided match because the guided match is not yet marked
        // done.
        Assert.Equal(Scenes.MATCH_SIM_GUIDED, ActiveScene);

        Data.TutorialController.GuidedMatchDone();
        Controller.GoToStadiumHomeNew();
        Engine.Step(40);
        Do("tap playButton");
        Assert.Equal(Scenes.SQUAD_SELECTION, ActiveScene);
        // Same object, not just equal: the controller holds the very fixture the manager reports
        // as the gamer's next.
        Assert.Same(Fixtures.NextPlayerMatch(), Controller.NextPlayerFixture);
    }

    [Fact]
    public void AComputerMatchIsPlayedToAResultThatTheTableCounts()
    {
        NewCareer();
        // The first fixture the gamer does not play, so the result comes only from the computer's
        // simulation.
        Fixture fixture = Fixtures.LeagueFixture.First(f => !f.Match.IsGamerMatch);
        ITeam home = Team(fixture.Match.HomeTeamId), away = Team(fixture.Match.AwayTeamId);

        Controller.SimulateAIMatch(fixture);

        IMatch match = fixture.Match;
        Assert.True(match.IsCompleted);
        // Both innings bowled at least one ball, and each side's run total agrees with its batting
        // scorecard.
        Assert.True(match.HomeInningsSummary.BallPlayed > 0 && match.AwayInningsSummary.BallPlayed > 0);
        Assert.Equal(match.HomeInningsSummary.Run, match.HomeInningsSummary.BattingScoreCard.TotalRun);
        Assert.Equal(match.AwayInningsSummary.Run, match.AwayInningsSummary.BattingScoreCard.TotalRun);
        ITeam winner = match.IsHomeTeamWon ? home : away, loser = match.IsHomeTeamWon ? away : home;
        // A win counts 3 points, one win and no loss, a defeat 0 points and one loss; the tuples
        // compare all three fields at once.
        Assert.Equal((3, 1, 0), (winner.Points, winner.NumberOfWins, winner.NumberOfLoss));
        Assert.Equal((0, 0, 1), (loser.Points, loser.NumberOfWins, loser.NumberOfLoss));
        // The result text begins with the winning side.
        Assert.StartsWith(match.IsHomeTeamWon ? "Home Team won" : "Away Team won", match.MatchResult());
    }

    [Fact]
    public void ACoinBoosterPickedForTheMatchAddsItsPercentToTheRewardOnceAndTheWinsPechaniumIsPaid()
    {
        NewSeason();
        Fixture fixture = Fixtures.NextPlayerMatch();
        // The gamer's fixture is simulated to a result, then placed with a fixed won reward of
        // three fours and one six in the match config as the match screens would hand it on.
        Controller.SimulateAIMatch(fixture);
        Data.MatchConfig.match = fixture.Match;
        Data.MatchConfig.matchReward = new MatchReward { isWon = true, fours = 3, sixes = 1 };
        // A gold Coin Booster (10%), as CARD_SELECTION hands it to the match.
        Data.MatchConfig.selectedCards[0] = Data.GamePlayer.Inventory.CardCollection.GoldCards[3];
        int coins = Data.GamePlayer.Inventory.TotalCoin, pechanium = Data.GamePlayer.Inventory.TotalPechanium;
        Open(Scenes.MATCH_END_RESULT);

        Do("tap nextButton");
        Engine.Step(300);
        RewardUI reward = Object.FindObjectOfType<RewardUI>();
        int rows = new[] { reward.resultBonus, reward.foursBonus, reward.sixesBonus, reward.fiftiesBonus, reward.hundredsBonus, reward.comboBonus, reward.dotBallBonus, reward.wicketBonus }.Sum(t => int.Parse(t.text));
        int bonus = int.Parse(reward.coinText.text);
        // The eight bonus rows are summed and the booster adds a tenth with integer division: rows
        // of 250 give 250 + 25 = 275, rows of 255 give 255 + 25 = 280.
        Assert.Equal(rows + rows / 10, bonus);
        UnityEngine.Random.InitState(39); // a win's roll that gives pechanium
        Do("tap continueButton");
        // A second tap before the scene changes rolls no second bonus.
        UnityEngine.Random.InitState(39);
        Do("tap continueButton");
        Engine.Step(300);
        // Coins rise by the bonus exactly once, and the earning modifier and card slot are cleared
        // so the booster does not carry into the next match.
        Assert.Equal(coins + bonus, Data.GamePlayer.Inventory.TotalCoin);
        Assert.Equal(0, Data.MatchConfig.earningModifier);
        Assert.Null(Data.MatchConfig.selectedCards[0]);
        Assert.Equal("+2", reward.pechaniumText.text);
        Assert.Empty(Engine.Errors);
        // The pechanium is checked only after a restart, so the +2 must have been saved.
        Restart();
        Assert.Equal(pechanium + 2, Data.GamePlayer.Inventory.TotalPechanium);
    }

    [Fact]
    public void AMatchWonByAWideMarginCompletesItsMarginsAchievementsAsItEnds()
    {
        NewSeason();
        // The gamer's batsmen average 1000 and the opponent's 1, so the gamer wins by many runs or wickets.
        IMatch match = Fixtures.NextPlayerMatch().Match;
        // Each team's best eleven gets a rewritten batting history: the gamer's 10000 runs off
        // 5000 balls, the opponent's 10 runs off 100, both over 10 innings with no not outs.
        foreach (int teamId in new[] { match.HomeTeamId, match.AwayTeamId })
            foreach (int id in Team(teamId).BestEleven)
            {
                CoreData.BattingHistory history = Data.PlayerManager.getPlayer(id).BattingHistory;
                bool gamers = teamId == Data.GamePlayer.TeamId;
                (history.Run, history.Ball, history.Innings, history.Notout) = (gamers ? 10000 : 10, gamers ? 5000 : 100, 10, 0);
            }
        Controller.GoToStadiumHomeNew();
        Engine.Step(40);
        // Enters the gamer's match the way a player would: play, continue from squad selection,
        // the toss dragged from near the top of the screen to lower down with its drag events,
        // then batting.
        foreach (string command in new[] { "tap playButton", "tap continueBtn", "step 300", "touch 960 200", "event TossControllerNew StartDragging",
            "touch 960 700", "event TossControllerNew EndTossDrag", "step 150", "tap battingButton", "step 300" })
            Do(command);
        // At most 400 rounds, each tapping whichever of the auto, simulation, continue and speed
        // buttons are offered; refused taps are ignored until the match scene is left.
        for (int i = 0; i < 400 && ActiveScene == Scenes.MATCH_SIM; i++)
        {
            foreach (string command in new[] { "tap autoButton", "tap autoSimBtn", "tap tapToContinue", "tap simulationPlus", "step 30" }) Do(command);
        }

        Assert.Equal(Scenes.MATCH_END_RESULT, ActiveScene);
        IAchievementController achievements = Data.AchievementController;
        // For each margin achievement, reached means its event count has met its target value, and
        // completed is the stored info at the same index; completed must match reached, and at
        // least one must be reached.
        var margins = Enumerable.Range(0, achievements.AllAchievments.Count)
            .Where(i => achievements.AllAchievments[i].achEvent == AchEvent.WINNING_RUN_DIFFERENCE || achievements.AllAchievments[i].achEvent == AchEvent.WIN_BY_WICKET)
            .Select(i => (reached: achievements.GetAchEventStatus(achievements.AllAchievments[i].achEvent).eventCount >= achievements.AllAchievments[i].eventValue,
                completed: achievements.AchievmentCollection.AchievementInfos[i].isCompleted)).ToList();
        Assert.Contains(margins, m => m.reached);
        Assert.All(margins, m => Assert.Equal(m.reached, m.completed));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheLeagueEndsInItsTableAndTheTournamentIsPlayedToTheFinal()
    {
        NewSeason();
        PlayTheLeague();
        Controller.GoToStadiumHomeNew();
        Engine.Step(5);
        Assert.Equal(Scenes.LEAGUE_END, ActiveScene);
        // Each of the league's end screens moves on by itself within 80 steps, in the order league
        // end, its rank, then world rank.
        Engine.Step(80);
        Assert.Equal(Scenes.LEAGUE_END_RANK, ActiveScene);
        Engine.Step(80);
        Assert.Equal(Scenes.WORLD_RANK, ActiveScene);
        Do("tap continueButton");
        Assert.Equal(Scenes.TOURNAMENT_HOME, ActiveScene);
        Assert.True(Fixtures.IsSemifinalSet);

        // At most 8 rounds until the final is done; when the gamer's knockout match lands on squad
        // selection it is simulated directly and the stadium entered again, otherwise play runs
        // the computer's match.
        for (int i = 0; i < 8 && !Fixtures.Final().Match.IsCompleted; i++)
        {
            if (ActiveScene == Scenes.SQUAD_SELECTION)
            {
                // The gamer's own knockout match, played without its screens.
                Controller.SimulateAIMatch(Controller.NextPlayerFixture);
                Controller.GoToStadiumHomeNew();
                Engine.Step(5);
            }
            else
            {
                Do("tap playButton");
                Engine.Step(200);
            }
        }

        Assert.True(Fixtures.TournamentFixture.All(f => f.Match.IsCompleted));
        Fixture final = Fixtures.Final();
        int champion = final.Match.IsHomeTeamWon ? final.Match.HomeTeamId : final.Match.AwayTeamId;
        // The champion must be the winner of the first semifinal or of the playoff, the two
        // matches that feed the final in the seeding test below.
        Assert.Contains(champion, new[] { Fixtures.FirstSemifinal(), Fixtures.PlayOff() }
            .Select(f => f.Match.IsHomeTeamWon ? f.Match.HomeTeamId : f.Match.AwayTeamId));
        Assert.True(Fixtures.IsSeasonCompleted());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheSeasonEndsThroughItsScreensAndTheNextSeasonIsDrawn()
    {
        NewSeason();
        PlayTheLeague();
        Controller.GoToStadiumHomeNew();
        Engine.Step(170);
        Do("tap continueButton");
        // After a restart the league's end is not shown, nor awarded, again.
        int rankPoints = Data.DivisionManager.GetTeam(Data.GamePlayer.TeamId).WorldRankPoint;
        Data.SaveData();
        Restart();
        Controller.GoToStadiumHomeNew();
        Engine.Step(5);
        Assert.Equal(Scenes.TOURNAMENT_HOME, ActiveScene);
        Assert.Equal(rankPoints, Data.DivisionManager.GetTeam(Data.GamePlayer.TeamId).WorldRankPoint);
        // The four knockout matches run in the order the bracket fills them, each filling a slot
        // of a later one.
        Controller.SimulateFirstSemifinal();
        Controller.SimulateSecondSemifinal();
        Controller.SimulatePlayOff();
        Controller.SimulateFinal();
        // The year is captured before the rollover, which must advance it by one.
        int year = Data.GamePlayer.Year;

        Controller.GoToStadiumHomeNew();
        Engine.Step(5);
        Assert.Equal(Scenes.SEASON_END_DEBRIF, ActiveScene);
        Do("tap OKButton");
        Assert.Equal(Scenes.LEAGUE_STANDING, ActiveScene);
        string table = Do("show");
        Assert.Contains("teamName: " + Team(Data.GamePlayer.TeamId).Name, table);
        // The table has one row of played matches for every team in the league.
        Assert.Equal(Data.TeamManager.TeamList.Count, table.Split('\n').Count(line => line.StartsWith("totlaMatches: ")));
        Do("tap nextButton");
        Assert.Equal(Scenes.LEAGUE_REWARDS, ActiveScene);
        Do("tap continueButton");
        // The celebration and congratulations screens appear only on some outcomes; otherwise the
        // rewards lead straight to the world ranking.
        if (ActiveScene == Scenes.AFTER_SEASON_CELEBRATION)
        {
            Do("tap NextButton");
            Assert.Equal(Scenes.SEASON_END_CONGRATS, ActiveScene);
            Engine.Step(290);
        }
        Assert.Equal(Scenes.SEASON_END_WORLD_RANKING, ActiveScene);
        // Until the season rolls over, entering the stadium leads back here.
        Do("tap BackButton");
        Assert.Equal(Scenes.SEASON_END_WORLD_RANKING, ActiveScene);
        Do("tap NextButton");
        Assert.Equal(Scenes.BOARD_OBJECTIVE_SE, ActiveScene);
        // The rollover sets the season start again and leaves the other saved keys.
        Assert.Equal(1, PlayerPrefs.GetInt("ss"));
        Assert.Equal("done", PlayerPrefs.GetString("update_vanish"));

        // The rollover draws a new league of unplayed fixtures, unsets the semifinals, and resets
        // every team's match count to 0.
        Assert.Equal(year + 1, Data.GamePlayer.Year);
        Assert.NotEmpty(Fixtures.LeagueFixture);
        Assert.DoesNotContain(Fixtures.LeagueFixture.Concat(Fixtures.TournamentFixture), f => f.Match.IsCompleted);
        Assert.False(Fixtures.IsSemifinalSet);
        Assert.All(Data.TeamManager.TeamList, team => Assert.Equal(0, team.NumberOfMatches));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData(6)]
    [InlineData(7)]
    public void TheRoundRobinMeetsEveryPairOnceAndNoTeamTwiceAWeek(int teams)
    {
        // Ids start at 10, so a pair made of positions 0 to n-1 instead of the given ids fails the
        // membership check.
        List<int> ids = Enumerable.Range(10, teams).ToList();
        YearFixture year = new FixtureGenerator().GenerateRoundRobinFixtures(teams, MatchType.T20, ids);

        // Each meeting becomes an ordered pair of smaller and larger id, so home and away swapped
        // count as the same pair.
        var pairs = year.leagueFixture.Select(f => (System.Math.Min(f.Match.HomeTeamId, f.Match.AwayTeamId), System.Math.Max(f.Match.HomeTeamId, f.Match.AwayTeamId))).ToList();
        // n(n-1)/2 pairs, 15 for six teams and 21 for seven, all distinct, so each pair meets
        // exactly once.
        Assert.Equal(teams * (teams - 1) / 2, pairs.Count);
        Assert.Equal(pairs.Count, pairs.Distinct().Count());
        Assert.All(pairs, p => Assert.True(ids.Contains(p.Item1) && ids.Contains(p.Item2) && p.Item1 != p.Item2));
        foreach (var week in year.leagueFixture.GroupBy(f => f.WeekNumber))
        {
            var playing = week.SelectMany(f => new[] { f.Match.HomeTeamId, f.Match.AwayTeamId }).ToList();
            Assert.Equal(playing.Count, playing.Distinct().Count());
        }
        // Six teams fill 5 weeks of three matches; seven need 7 weeks, as one team sits out each
        // week.
        Assert.Equal(teams % 2 == 0 ? teams - 1 : teams, year.leagueFixture.Select(f => f.WeekNumber).Distinct().Count());
    }

    [Fact]
    public void TheWeeksBeforeTheGamersMatchArePlayedFirstEvenAroundAWeekHeSitsOut()
    {
        var manager = new FixtureManager();
        // Ids 0 to 6, so a team's id and its position are the same.
        YearFixture year = new FixtureGenerator().GenerateRoundRobinFixtures(7, MatchType.T20, Enumerable.Range(0, 7).ToList());
        // Team 1 sits out week 4.
        year.leagueFixture.ForEach(f => f.Match.IsGamerMatch = f.Match.HomeTeamId == 1 || f.Match.AwayTeamId == 1);
        manager.SetYearFixture(year);
        // Each entry to the stadium plays the computer matches due, then the gamer plays his next.
        for (int entry = 0; entry < 7 && !manager.IsLeagueCompleted(); entry++)
        {
            if (!manager.IsGamerMatchNext())
            {
                manager.NextAIMatches().ForEach(f => f.Match.SetIsCompleted());
            }
            if (!manager.IsLeagueCompleted())
            {
                Fixture next = manager.NextPlayerMatch();
                Assert.False(next.Match.IsCompleted);
                Assert.All(manager.LeagueFixture.Where(f => f.WeekNumber < next.WeekNumber), f => Assert.True(f.Match.IsCompleted));
                next.Match.SetIsCompleted();
            }
        }
        Assert.True(manager.IsLeagueCompleted());
    }

    [Fact]
    public void TheTableSeedsTheSemifinalsAndEachResultMovesItsTeamsOn()
    {
        NewSeason();
        PlayTheLeague();
        // A table with no ties: the gamer's team last.
        List<ITeam> table = Data.TeamManager.TeamList.OrderBy(t => t.TeamId == Data.GamePlayer.TeamId).ThenBy(t => t.TeamId).ToList();
        for (int i = 0; i < table.Count; i++)
        {
            // Points fall from 100 in table order, giving distinct totals with the gamer's team
            // lowest; the league end is marked shown before GoToTournament is called directly.
            table[i].Points = 100 - i;
        }
        Data.MatchConfig.isLeagueEndShowed = true;
        Controller.GoToTournament();

        IMatch first = Fixtures.FirstSemifinal().Match, second = Fixtures.SecondSemifinal().Match;
        IMatch playOff = Fixtures.PlayOff().Match, final = Fixtures.Final().Match;
        // First plays second and third plays fourth; with the gamer's team placed last, none of
        // the seeded teams is the gamer's.
        Assert.Equal((table[0].TeamId, table[1].TeamId), (first.HomeTeamId, first.AwayTeamId));
        Assert.Equal((table[2].TeamId, table[3].TeamId), (second.HomeTeamId, second.AwayTeamId));
        // Slots waiting on a semifinal's result hold -1 until it is played.
        Assert.Equal((-1, -1), (final.HomeTeamId, playOff.AwayTeamId));

        Controller.SimulateFirstSemifinal();
        (int winner, int loser) = first.IsHomeTeamWon ? (first.HomeTeamId, first.AwayTeamId) : (first.AwayTeamId, first.HomeTeamId);
        // The first semifinal's winner takes the final's home slot and its loser the playoff's
        // home slot; the second's winner takes the playoff's away slot, and the playoff's winner
        // the final's away slot.
        Assert.Equal((winner, loser), (final.HomeTeamId, playOff.HomeTeamId));
        Controller.SimulateSecondSemifinal();
        Assert.Equal(second.IsHomeTeamWon ? second.HomeTeamId : second.AwayTeamId, playOff.AwayTeamId);
        Controller.SimulatePlayOff();
        Assert.Equal(playOff.IsHomeTeamWon ? playOff.HomeTeamId : playOff.AwayTeamId, final.AwayTeamId);
        Assert.DoesNotContain(Fixtures.TournamentFixture, f => f.Match.IsGamerMatch);
    }

    [Fact]
    public void ASimulatedInningsNeverGoesPastItsBallsOrTenWicketsNorScoresBackwards()
    {
        NewCareer();
        var simulator = new MatchSimulation();
        simulator.Init(Data.PlayerManager, Data.TeamManager);
        List<ITeam> teams = Data.TeamManager.TeamList;
        for (int i = 0; i < 30; i++)
        {
            // Consecutive teams are paired cyclically, e.g. with 8 teams round 7 pairs the last
            // team with the first.
            var match = new Match(teams[i % teams.Count].TeamId, teams[(i + 1) % teams.Count].TeamId, MatchType.T20);
            simulator.Simulate(match);
            foreach (InningsSummary innings in new[] { match.HomeInningsSummary, match.AwayInningsSummary })
            {
                // Each innings bowled at least one ball and no more than the match allows, lost
                // between 0 and 10 wickets, and no batsman's runs are negative.
                Assert.InRange(innings.BallPlayed, 1, match.TotalBallToPlay);
                Assert.InRange(innings.WicketGone, 0, 10);
                Assert.All(innings.BattingScoreCard.getAllEntries().Values, entry => Assert.True(entry.RunTaken >= 0));
            }
            // The away total may pass the home total by at most six, as a chase that ends on its
            // winning ball can.
            Assert.True(match.AwayInningsSummary.Run <= match.HomeInningsSummary.Run + 6);
        }
    }
}
