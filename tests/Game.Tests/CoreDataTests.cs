/*
 * Builds a career straight through InitGamePlayer, without the data load scene, and checks the
 * core data behind it. The checks cover the league it creates, a save and load that must give back
 * the same serialized text, facility costs and times by level, and the central timer across a save
 * and an engine reset. They also cover board objectives that complete with the season's counters,
 * and achievements that complete once their event counts reach their values.
 */
using CoreData;
using UnityEngine;
using Xunit;

public class CoreDataTests : GameTest
{
    /// <summary>A new career, made as the player creation screen hands it to the game.</summary>
    DataManager NewCareer()
    {
        Open("GameFirstScene");
        GameController.Controller().InitGamePlayer(new PlayerInfoTemp
        {
            playerName = "Bob",
            countryName = "INDIA",
            teamName = "Mumbai Lions",
            jerseyColor = new Trio { r = 200, g = 20, b = 40 }
        });
        return GameController.Controller().DataManager;
    }

    /// <summary>
    /// Joins each saved manager's serialized text in a fixed order, so two snapshots compare as one
    /// string and a change in any manager fails the comparison.
    /// </summary>
    static string Saved(DataManager data) => string.Join("\n",
        StringSerializationAPI.Serialize(typeof(TeamManager), data.TeamManager),
        StringSerializationAPI.Serialize(typeof(PlayerManager), data.PlayerManager),
        StringSerializationAPI.Serialize(typeof(FixtureManager), data.FixtureManager),
        StringSerializationAPI.Serialize(typeof(GamePlayer), data.GamePlayer),
        StringSerializationAPI.Serialize(typeof(DivisionManager), data.DivisionManager),
        StringSerializationAPI.Serialize(typeof(Stadium), data.Stadium),
        StringSerializationAPI.Serialize(typeof(TrainingFacility), data.TrainingFacility),
        StringSerializationAPI.Serialize(typeof(Merchandise), data.Merchandise),
        StringSerializationAPI.Serialize(typeof(PublicRelations), data.PublicRelations),
        StringSerializationAPI.Serialize(typeof(ClubHouse), data.ClubHouse),
        StringSerializationAPI.Serialize(typeof(BoardOfDirectors), data.BoardOfDirectors),
        StringSerializationAPI.Serialize(typeof(AchievementCollection), data.AchievementController.AchievmentCollection));

    [Fact]
    public void ANewCareerIsBuiltAndItsSaveLoadsBackTheSame()
    {
        DataManager data = NewCareer();

        ITeam own = data.TeamManager.getTeam(data.GamePlayer.TeamId);
        Assert.Equal("Mumbai Lions", own.Name);
        // Six teams of 15 players each; the gamer's team has a best eleven and a match in the
        // league fixture.
        Assert.Equal(6, data.TeamManager.TeamList.Count);
        Assert.All(data.TeamManager.TeamList, team => Assert.Equal(15, team.AllPlayers.Count));
        Assert.Equal(11, own.BestEleven.Count);
        Assert.Contains(data.FixtureManager.LeagueFixture, fixture => fixture.Match.IsGamerMatch);
        Assert.Equal(1, data.Stadium.GetLevel());

        // Objectives start as null, so they are populated first to make the board's objectives
        // part of the round trip.
        data.BoardOfDirectors.PopulateNewSeasonObjectives(data.GamePlayer.Year);
        data.SaveData();
        string saved = Saved(data);
        data.LoadData();
        Assert.Equal(saved, Saved(data));
    }

    [Fact]
    public void FacilityCostsAndTimesFollowTheLevelUpToTheTop()
    {
        Open("GameFirstScene");
        DataManager data = GameController.Controller().DataManager;
        Stadium stadium = Factory.GetStadium(data.balanceData);
        // A new stadium at level 1 quotes index 1 of the balance tables, and after one upgrade it
        // quotes index 2.
        Assert.Equal(data.balanceData.facilityUpgradeCost[1], stadium.GetUpgradeCost());
        Assert.Equal(data.balanceData.facilityUpgradeTime[1], stadium.GetUpgradeTimeInSeconds());

        stadium.UpgradeFacility();
        Assert.Equal(data.balanceData.facilityUpgradeCost[2], stadium.GetUpgradeCost());
        // Twenty more upgrades stop at level 10. At that top level, cost and time are both 0.
        for (int i = 0; i < 20; i++) stadium.UpgradeFacility();
        Assert.Equal(10, stadium.GetLevel());
        Assert.Equal(0, stadium.GetUpgradeCost());
        Assert.Equal(0, stadium.GetUpgradeTimeInSeconds());
    }

    [Fact]
    public void TimersRunOutWithPlayAndComeBackFromTheirSave()
    {
        ICentralTimer timer = CentralTimer.GetCentralTimer();
        timer.AddSubscriber(new TimerSubscriber("Stadium", 3));
        timer.AddSubscriber(new TimerSubscriber("Training", 600));
        Engine.Step(45);
        Assert.False(timer.GetSubscriber("Stadium").IsDone());
        // The 3-second timer still runs after 45 frames and shows two seconds left; after 60 more
        // frames it is done but still registered.
        Assert.Equal("00 : 00 : 02", timer.GetRemainingTime("Stadium"));
        Engine.Step(60);
        Assert.True(timer.GetSubscriber("Stadium").IsDone());
        Assert.True(timer.HasExistingSubscriber("Stadium"));
        Assert.Equal("9m 57s", timer.GetHourMinuteFormat("Training"));

        timer.SaveData();
        // After the reset, a new central timer has no subscribers until LoadData restores them.
        // Training's remaining time then allows for the frames already run.
        Engine.Reset();
        ICentralTimer loaded = CentralTimer.GetCentralTimer();
        Assert.False(loaded.HasExistingSubscriber("Training"));
        loaded.LoadData();
        Assert.InRange(loaded.GetSubscriber("Training").GetExitTime(), 590f, 597f);
        Assert.True(loaded.GetSubscriber("Stadium").IsDone());
    }

    [Fact]
    public void BoardGoalsCompleteWithTheSeasonsProgress()
    {
        DataManager data = NewCareer();
        BoardOfDirectors board = data.BoardOfDirectors;
        Assert.Null(board.GetCurrentObjectives());
        board.PopulateNewSeasonObjectives(data.GamePlayer.Year);
        Assert.Equal(3, board.GetCurrentObjectives().Count);

        // Goals built on their own with a target of 2 are incomplete after one of each step and
        // show "1/2". A second step of each completes all three, whatever the bought player's
        // grade.
        UpgradeXFacilities upgrades = new UpgradeXFacilities(2);
        UpgradeXFacilitiesYLevel levels = new UpgradeXFacilitiesYLevel(1, 2);
        BuyPlayers buying = new BuyPlayers(2);
        data.GamePlayer.SeasonStat.IncreaseFacilityUpdated();
        data.Merchandise.UpgradeFacility();
        board.PlayerBought(Grade.S);
        upgrades.CheckCompletion();
        levels.CheckCompletion();
        buying.CheckCompletion();
        Assert.False(upgrades.Complete || levels.Complete || buying.Complete);
        Assert.Equal("1/2", upgrades.GetProgressDetails());

        data.GamePlayer.SeasonStat.IncreaseFacilityUpdated();
        data.Merchandise.UpgradeFacility();
        board.PlayerBought(Grade.C);
        upgrades.CheckCompletion();
        levels.CheckCompletion();
        buying.CheckCompletion();
        Assert.True(upgrades.Complete && levels.Complete && buying.Complete);

        // Resetting clears both the objectives and the board's buy record.
        board.ResetObjectives();
        Assert.Null(board.GetCurrentObjectives());
        Assert.Equal(0, board.GetBuySellInfo().playerBaughtS);
    }

    [Fact]
    public void AchievementsCompleteOnceTheirEventCountReachesTheirValue()
    {
        DataManager data = NewCareer();
        IAchievementController achievements = data.AchievementController;
        for (int i = 0; i < 10; i++) achievements.SixHitted();
        // Runs of 3 and then 2 leave the in-a-row count at 3, the best run, not 2 or their sum of
        // 5.
        achievements.SubsequentSix(3);
        achievements.SubsequentSix(2);
        achievements.CheckAchievementCompletion();

        Assert.Equal(10, achievements.GetAchEventStatus(AchEvent.SIX).eventCount);
        Assert.Equal(3, achievements.GetAchEventStatus(AchEvent.SIX_IN_A_ROW).eventCount);
        for (int i = 0; i < achievements.AllAchievments.Count; i++)
        {
            Achievement achievement = achievements.AllAchievments[i];
            // An achievement should be complete only for these two events and only where its value
            // is at most the count reached. The list and AchievementInfos are compared index by
            // index.
            bool reached = achievement.achEvent == AchEvent.SIX && achievement.eventValue <= 10
                || achievement.achEvent == AchEvent.SIX_IN_A_ROW && achievement.eventValue <= 3;
            Assert.Equal(reached, achievements.AchievmentCollection.AchievementInfos[i].isCompleted);
        }
    }
}
