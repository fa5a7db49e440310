/*
 * Drives the home-screen part of the game through the host's typed commands, and each test starts
 * from the fresh game the shared base builds. Most tests first build a career with NewCareer,
 * which enters player creation, types a name and confirms, then steps the engine until the home
 * screen settles. Assertions read the model through the GameController's DataManager and the
 * player's Inventory as well as the labels on screen. A reply that starts with "no active button"
 * is the proof that a button is not offered at that moment. Engine.Step counts give scene loads,
 * countdowns and animations time to finish before the next check.
 */
using System;
using System.Linq;
using CoreData;
using UnityEngine;
using Xunit;

/// <summary>
/// The main menu, the career's creation and the home screen with its panels: facility upgrades,
/// the daily login reward, the hourly bonus, daily quests, settings, achievements, leaderboards and
/// the season start with the board's objectives.
/// </summary>
public class HomeTests : GameTest
{
    /// <summary>
    /// Looked up again on every use, so it reflects whichever controller exists after a scene
    /// change; NewCareer treats null as the sign that GameFirstScene has not run yet.
    /// </summary>
    GameController Controller => GameController.Controller();
    /// <summary>
    /// Read through the controller each time, so the coin and pechanium totals are the current ones
    /// when an assertion reads them.
    /// </summary>
    Inventory Wallet => Controller.GetPlayerInventory();

    /// <summary>A new career, as the player makes one, ending on the home screen.</summary>
    void NewCareer()
    {
        // GameFirstScene is opened only when no controller exists, so a test that has already
        // opened it does not load it a second time.
        if (Controller == null) Open("GameFirstScene");
        Open(Scenes.PLAYER_CREATION);
        Do("type enterNameField Alice");
        Do("tap confirmButton");
        // Ten steps let the confirm finish creating the career and switch to the home screen
        // before the caller asserts.
        Engine.Step(10);
    }

    [Fact]
    public void TheExpiredBuildShowsItsPanelInsteadOfTheMenu()
    {
        Open("GameFirstScene");
        Engine.Step(5);
        Assert.Equal("GameFirstScene", ActiveScene);
        // The first scene stays active, and its date checker's expired panel is showing instead of
        // the flow moving on.
        Assert.True(ShowDateChecker.instance.expiredPanel.activeSelf);
    }

    [Fact]
    public void ACareerIsCreatedFromANameAndOpensOnTheHomeScreen()
    {
        Open("GameFirstScene");
        Open(Scenes.PLAYER_CREATION);
        // Before a name is typed the confirm button is not active, so the host refuses the tap and
        // no career is made.
        Assert.StartsWith("no active button", Do("tap confirmButton"));
        // The country's second team is chosen.
        TeamPanel teams = UnityEngine.Object.FindObjectOfType<TeamPanel>();
        // The team shown after the tap is read back from the panel, so the later checks compare
        // against whatever team it shows rather than a fixed name.
        Do("tap TeamPanel.rightButton");
        string chosen = teams.teamName.text;
        Do("type enterNameField Alice");
        Do("tap confirmButton");
        Engine.Step(10);
        Assert.Equal(Scenes.HOME_SCENE, ActiveScene);
        Assert.Equal("Alice", HomeSceneController.instance.playerName.text);
        Assert.Equal(chosen, HomeSceneController.instance.teamName.text);
        // The model is checked as well as the labels: the player's TeamId resolves through the
        // TeamManager to that same team name.
        Assert.Equal(chosen, Controller.DataManager.TeamManager.getTeam(Controller.DataManager.GamePlayer.TeamId).Name);
        Assert.True(Controller.DataManager.dataSaved);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheMenuContinuesASavedCareerStartsANewGameAndAsksBeforeQuitting()
    {
        Open("GameFirstScene");
        Open(Scenes.MAIN_MENU);
        // With no saved career, continue is not offered, and new game leads to the standalone
        // tutorial.
        Assert.StartsWith("no active button", Do("tap continueButton"));
        Do("tap newGameButton");
        Assert.Equal(Scenes.STANDALONE_TUTORIAL, ActiveScene);

        NewCareer();
        Open(Scenes.MAIN_MENU);
        // Back opens the quit prompt rather than quitting; noButton closes it, and forty steps let
        // it close before back is pressed again for the yes path.
        Do("back");
        Assert.False(Engine.QuitRequested);
        Do("tap noButton");
        Engine.Step(40);
        Do("back");
        Do("tap yesButton");
        Assert.True(Engine.QuitRequested);
        // Cleared by hand so that the continue tap is checked on its own and the flag does not
        // carry into later assertions.
        Engine.QuitRequested = false;
        Do("tap continueButton");
        Engine.Step(10);
        Assert.Equal(Scenes.HOME_SCENE, ActiveScene);
    }

    [Fact]
    public void AFacilityIsUpgradedForCoinsAndFinishedWithPechanium()
    {
        NewCareer();
        Stadium stadium = Controller.DataManager.Stadium;
        int coins = Wallet.TotalCoin;
        // The coin total and cost are captured before any tap; the wallet must then fall by
        // exactly that cost, e.g. 1000 coins and a cost of 300 leave 700.
        int cost = stadium.GetUpgradeCost();
        Do("tap StadiumFacilityUI");
        Do("tap upgrade");
        Engine.Step(10);
        Do("tap upgradeButton");
        Assert.Equal(coins - cost, Wallet.TotalCoin);
        // Whether the stadium is upgrading is asked with the central timer, which holds the
        // running countdown.
        Assert.True(stadium.IsUpgrading(CentralTimer.GetCentralTimer()));
        // Reopened while the upgrade runs, the panel offers no second one.
        Do("tap closeUpgradePanel");
        Do("tap upgrade");
        Engine.Step(10);
        Assert.StartsWith("no active button", Do("tap upgradeButton"));

        int pechanium = Wallet.TotalPechanium;
        // instantButton then confirmButton finishes the running upgrade at once: some pechanium is
        // spent, the stadium reaches level 2 and its timer subscriber is gone.
        Do("tap instantButton");
        Do("tap confirmButton");
        Assert.True(Wallet.TotalPechanium < pechanium);
        Assert.Equal(2, stadium.GetLevel());
        Assert.False(CentralTimer.GetCentralTimer().HasExistingSubscriber(stadium.TimerSubscriberKey));
        // The further 200 steps must log no error now that the stadium has no timer entry.
        Engine.Step(200);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AnUpgradeThatRanOutOfTimeTakesEffectOnceAndTooFewCoinsStartNone()
    {
        NewCareer();
        Stadium stadium = Controller.DataManager.Stadium;
        Do("tap StadiumFacilityUI");
        Do("tap upgrade");
        Engine.Step(10);
        Do("tap upgradeButton");
        int pechanium = Wallet.TotalPechanium;
        // The open panel completes the upgrade when its countdown is done, and a wait that is over costs nothing.
        Engine.Step(30 * (stadium.GetUpgradeTimeInSeconds() + 2));
        Assert.Equal(2, stadium.GetLevel());
        Assert.Equal(pechanium, Wallet.TotalPechanium);

        // An upgrade that ran out with its panel closed takes effect, once, when the panel is reopened.
        Engine.Step(200);
        // Pechanium is zeroed and coins set to exactly one upgrade's cost, so the second upgrade
        // can start once and cannot be finished instantly.
        Wallet.TotalPechanium = 0;
        Wallet.TotalCoin = stadium.GetUpgradeCost();
        Do("tap upgrade");
        Engine.Step(10);
        Do("tap upgradeButton");
        Do("tap closeUpgradePanel");
        Engine.Step(30 * (stadium.GetUpgradeTimeInSeconds() + 2));
        // Reopening the panel after the countdown ran out while it was closed applies level 3;
        // reopening it again 200 steps later must still show level 3.
        Do("tap upgrade");
        Engine.Step(10);
        Assert.Equal(3, stadium.GetLevel());
        Engine.Step(200);
        Do("tap upgrade");
        Engine.Step(10);
        Assert.Equal(3, stadium.GetLevel());

        // With 10 coins the tap must leave the wallet untouched, start no upgrade, and show the
        // no-resource notice until okButton hides it.
        Wallet.TotalCoin = 10;
        Do("tap upgradeButton");
        Assert.Equal(10, Wallet.TotalCoin);
        Assert.False(stadium.IsUpgrading(CentralTimer.GetCentralTimer()));
        Assert.True(NoResourceNotifier.instance.gameObject.activeSelf);
        Do("tap okButton");
        Assert.False(NoResourceNotifier.instance.gameObject.activeSelf);
    }

    [Fact]
    public void TheDailyLoginRewardIsCollectedOncePerDay()
    {
        NewCareer();
        DailyRewardTemp reward = Controller.DataManager.DailyReward;
        int coins = Wallet.TotalCoin;
        // On a new career only day one's item, itemList0, can be collected.
        Assert.StartsWith("no active button", Do("tap itemList1"));
        Do("tap itemList0");
        // Day one pays the first of the seven rewards, and the collection date becomes today.
        Assert.Equal(coins + reward.RewardsOfSevenDays[0].Value, Wallet.TotalCoin);
        Assert.Equal(DateTime.Today, reward.LastCollectionDate);
        Engine.Step(70);
        // The top bar shows the new count, and no stale copy of the old one.
        string[] shown = Do("show").Split('\n');
        Assert.Contains("coinAmount: " + Wallet.TotalCoin, shown);
        // Any line ending in the old total counts as stale, so one field still showing the amount
        // before the reward fails the test.
        Assert.DoesNotContain(shown, line => line.EndsWith(": " + coins));
        Open(Scenes.HOME_SCENE);
        // Reopening home on the same day creates no DailyLoginController, so the reward is not
        // offered again.
        Assert.False(UnityEngine.Object.FindObjectOfType<DailyLoginController>() != null);
    }

    [Fact]
    public void TheHourlyBonusPaysTheCoinsEarnedSoFar()
    {
        NewCareer();
        Assert.StartsWith("no active button", Do("tap collectButton"));
        // Cuts the HourlyBonus subscriber's remaining time by 180; two steps let the collect
        // button become active, and one collection must add exactly 10 coins.
        CentralTimer.GetCentralTimer().GetSubscriber("HourlyBonus").ReduceTime(180);
        Engine.Step(2);
        int coins = Wallet.TotalCoin;
        Do("tap collectButton");
        Assert.Equal(coins + 10, Wallet.TotalCoin);
        Assert.StartsWith("no active button", Do("tap collectButton"));
        Engine.Step(70);
        // After 70 steps the HUD's coin label must match the wallet.
        Assert.Equal(Wallet.TotalCoin.ToString(), HomeHud.Controller().coinAmount.text);
    }

    [Fact]
    public void ADoneDailyQuestPaysItsRewardOnce()
    {
        NewCareer();
        Do("tap dailyQuest");
        Assert.StartsWith("no active button", Do("tap collectButtons0"));
        // Every CoreData.Event is reported with a count of 1000; the panel is then reopened so its
        // buttons reflect the new state.
        foreach (CoreData.Event e in Enum.GetValues(typeof(CoreData.Event)))
            Controller.DataManager.EventManager.EventCompleted(e, 1000);
        Do("tap dailyQuest");
        Quest quest = Controller.DataManager.QuestCollection.DailyQuests[0];
        int coins = Wallet.TotalCoin;
        Do("tap collectButtons0");
        // Paid once: the reward is added, the quest marks itself collected, and the same button is
        // refused afterwards.
        Assert.Equal(coins + quest.Reward, Wallet.TotalCoin);
        Assert.True(quest.IsCollected);
        Assert.StartsWith("no active button", Do("tap collectButtons0"));
    }

    [Fact]
    public void SettingsKeepMusicAndGraphicsAndLeadToTheCredits()
    {
        NewCareer();
        Do("tap settings");
        Do("tap music");
        // The default passed to GetInt differs from the expected value, so an unsaved key fails;
        // likewise graphics defaults to 3 while low stores 0.
        Assert.Equal(0, PlayerPrefs.GetInt("music", 1));
        Assert.StartsWith("no active button", Do("tap graphicsToggleAuto"));
        Do("tap graphicsToggleLow");
        Assert.Equal(0, PlayerPrefs.GetInt("graphics", 3));
        Do("tap credits");
        Assert.Equal(Scenes.CREDIT_SCENE, ActiveScene);
        Do("back");
        Engine.Step(40);
        // After 40 steps the way back from the credits lands on home with the settings panel still
        // open.
        Assert.Equal(Scenes.HOME_SCENE, ActiveScene);
        Assert.True(HomeSceneController.instance.settingsPanel.activeSelf);
    }

    [Fact]
    public void ACompletedAchievementPaysItsCoinsOnce()
    {
        NewCareer();
        // Row 0 of AchievementInfos and AllAchievments[0] are read as the same achievement, the
        // lists being indexed alike.
        AchievementInfo info = Controller.DataManager.AchievementController.AchievmentCollection.AchievementInfos[0];
        int coins = Wallet.TotalCoin;
        Open(Scenes.ACHIEVEMENTS);
        Do("tap completionButton");
        // While the achievement is incomplete, tapping its completion button pays nothing.
        Assert.Equal(coins, Wallet.TotalCoin);

        // Completion is forced in the stored info, then the scene is reopened so the row reads it.
        info.isCompleted = true;
        Open(Scenes.ACHIEVEMENTS);
        Do("tap completionButton");
        Assert.Equal(coins + Controller.DataManager.AchievementController.AllAchievments[0].reward, Wallet.TotalCoin);
        Assert.True(info.isRewardTaken);
        Open(Scenes.ACHIEVEMENTS);
        // The claimed row shows no reward; the page's three others, not yet complete, show theirs.
        string[] shown = Do("show").Split('\n');
        Assert.Equal(3, shown.Count(line => line.StartsWith("rewardAmount: ")));
        Assert.DoesNotContain(shown, line => line.StartsWith("amount: "));
        Do("tap completionButton");
        // A tap after the reward was taken leaves the total at one payment.
        Assert.Equal(coins + Controller.DataManager.AchievementController.AllAchievments[0].reward, Wallet.TotalCoin);
    }

    [Fact]
    public void TheLeaderboardsOpenAndBackGoesHome()
    {
        NewCareer();
        Open(Scenes.LEADERBOARD);
        // An empty reply means the host found and tapped the button.
        Assert.Equal("", Do("tap allButton"));
        Do("back");
        Assert.Equal(Scenes.HOME_SCENE, ActiveScene);
    }

    [Fact]
    public void TheStatsPanelShowsTheCareerAndItsCloseHandsTheBackKeyBack()
    {
        NewCareer();
        Do("tap userStatButton");
        UserStatUI stats = UnityEngine.Object.FindObjectOfType<UserStatUI>();
        Assert.True(stats.gameObject.activeSelf);
        Assert.Equal("Alice", stats.PlayerName.text);
        Do("tap UserStatUI.closeButton");
        Assert.False(stats.gameObject.activeSelf);
        // Once the stats panel is closed by its own button, back reaches home again and opens the
        // quit popup.
        Do("back");
        Assert.True(HomeSceneController.instance.gameQuitPopUp.activeSelf);
    }

    [Fact]
    public void TheSeasonStartsWithTheBoardsObjectivesOnlyOnce()
    {
        NewCareer();
        Do("tap StadiumFacilityUI");
        Do("tap enter");
        Engine.Step(10);
        Assert.Equal(Scenes.SEASON_START, ActiveScene);
        // The rewards of the top three places show.
        CupInfo[] cups = UnityEngine.Object.FindObjectOfType<SeasonStartController>().cupHolder.GetComponentsInChildren<CupInfo>();
        // The top three cups must show the season-end rewards for the player's league level, in
        // order.
        var rewards = Controller.DataManager.SeasonEconomy.GetSeasonEndReward(Controller.DataManager.GamePlayer.LeagueLevel);
        Assert.Equal(3, cups.Length);
        for (int i = 0; i < 3; i++) Assert.Equal(rewards[i].ToString(), cups[i].reward.text);
        // Back is ignored on the season start screen.
        Do("back");
        Assert.Equal(Scenes.SEASON_START, ActiveScene);
        Do("tap continueButton");
        Assert.Equal(Scenes.BOARD_OBJECTIVE_SS, ActiveScene);
        Assert.Equal(3, Controller.DataManager.BoardOfDirectors.GetCurrentObjectives().Count);
        // Each objective shows its progress.
        Assert.All(UnityEngine.Object.FindObjectOfType<BoardObjectiveHS>().objectiveList, item => Assert.NotEmpty(item.requirement.text));
        Do("tap continueButton");
        // The season start is cleared in the model and in the "ss" preference, whose default of 1
        // makes an unsaved key fail.
        Assert.False(Controller.DataManager.SeasonStart.seasonStart);
        Assert.Equal(0, PlayerPrefs.GetInt("ss", 1));
        Assert.Equal(Scenes.LEAGUE_HOME, ActiveScene);
    }
}
