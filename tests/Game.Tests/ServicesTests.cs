using CoreData;
using UnityEngine;
using Xunit;

/// <summary>
/// The outside services as the game reaches them: rewarded videos, pechanium bought with real
/// money, Facebook, and the saves written through StringSerializationAPI.
/// </summary>
public class ServicesTests : GameTest
{
    GameController Controller => GameController.Controller();
    Inventory Wallet => Controller.GetPlayerInventory();

    /// <summary>A new career, as the player makes one, ending on the home screen.</summary>
    void NewCareer()
    {
        Open("GameFirstScene");
        OnGameController<FacebookManager>();
        OnGameController<IronSourceAdsController>();
        OnGameController<IAPController>();
        Open(Scenes.PLAYER_CREATION);
        Do("type enterNameField Alice");
        Do("tap confirmButton");
        Engine.Step(10);
    }

    /// <summary>The service managers live on the game's first, lasting object.</summary>
    void OnGameController<T>() where T : MonoBehaviour
    {
        if (Object.FindObjectOfType<T>() == null) Controller.gameObject.AddComponent<T>();
    }

    [Fact]
    public void AWatchedVideoTakesHalfAnHourOffAFacilityUpgrade()
    {
        NewCareer();
        Stadium stadium = Controller.DataManager.Stadium;
        Do("tap StadiumFacilityUI");
        Do("tap upgrade");
        Engine.Step(10);
        Do("tap upgradeButton");
        RGPlugins.LocalPush push = RGPlugins.PluginsManager.ScheduledPushes[(int)LocalPushFacility.FACILITYUPGRADE * 10 + (int)LocalPushFacilityName.STADIUM];
        Assert.Equal(stadium.GetUpgradeTimeInSeconds() * 1000L, push.DelayMilliseconds);
        ITimerSubscriber timer = CentralTimer.GetCentralTimer().GetSubscriber(stadium.TimerSubscriberKey);
        float left = timer.GetExitTime();
        Do("tap watchButton");
        if (left > 1800)
            Assert.InRange(timer.GetExitTime(), left - 1801, left - 1799);
        else
            Assert.Equal(2, stadium.GetLevel());
        Assert.True(CentralTimer.GetCentralTimer().HasExistingSubscriber("COOLDOWN_TIMER"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void APechaniumPackAnswersThatPaymentFailedAndAddsNothing()
    {
        NewCareer();
        Open(Scenes.SHOP_SCENE);
        int pechanium = Wallet.TotalPechanium;
        Do("tap pechaniumBtn");
        PechaTabController pechaTab = Object.FindObjectOfType<PechaTabController>() ?? new GameObject("pechaTab").AddComponent<PechaTabController>();
        Engine.Step(2);
        pechaTab.transform.GetChild(0).GetChild(2).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Assert.Equal(pechanium, Wallet.TotalPechanium);
        Assert.Equal("Payment failed. Please try again.", ToastMessageScript.toast.toastText.text);
        Assert.True(ToastMessageScript.toast.toastText.gameObject.activeSelf);
    }

    [Fact]
    public void OnlyAPaidPackAddsItsPechaniumAndCountsForVip()
    {
        NewCareer();
        Open(Scenes.SHOP_SCENE);
        PechaTabController pechaTab = Object.FindObjectOfType<PechaTabController>() ?? new GameObject("pechaTab").AddComponent<PechaTabController>();
        Engine.Step(2);
        int pechanium = Wallet.TotalPechanium;
        UnityEngine.Purchasing.StoreStandIn.ApproveNextPurchase();
        pechaTab.transform.GetChild(1).GetChild(2).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        int pack = IAPController.instance.iapItemCollection.PechanimumIAPPacks[1].Quantity;
        Assert.Equal(pechanium + pack, Wallet.TotalPechanium);
        Assert.True(Controller.DataManager.VipController.IsUmpireSkipEnabled());
        Assert.True(NoResourceNotifier.instance.gameObject.activeSelf);

        pechaTab.transform.GetChild(1).GetChild(2).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Assert.Equal(pechanium + pack, Wallet.TotalPechanium);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void FacebookLoginEndsBackOnTheHomeScreenNotLoggedIn()
    {
        NewCareer();
        Do("tap fbButtons");
        Do("tap fbLoginButton");
        Engine.Step(120);
        Assert.Contains("Login Failed. Please try again", Log);
        Assert.Equal(Scenes.HOME_SCENE, ActiveScene);
        Assert.False(FacebookManager.instance.isUserLoggedIn());
        Assert.False(FacebookManager.instance.IsDataReady());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ATeamManagerWithItsPlayersIsWrittenAndReadBack()
    {
        Factory.ClearManagers();
        new GradeSet();
        TeamManager teams = Factory.getTeamManager();
        PlayerManager players = Factory.getPlayerManager();
        PlayerGenerator generator = new PlayerGenerator();
        for (int t = 0; t < 2; t++)
        {
            Team team = Factory.getTeam("Team " + t, teams.GetTeamIdToAssign());
            for (int i = 0; i < 3; i++)
            {
                Player player = Factory.getPlayer("Player " + i, players.GetPlayerIdToAssign());
                player.UpdatePlayer(generator.GeneratePlayerSkillSet(40 + i, i == 0 ? PlayerType.PACER : PlayerType.AGGRESSIVE, GradeSet.instance.GradeA));
                players.AddPlayer(player);
                team.AddPlayerId(player.PlayerId);
            }
            team.Points = 4 * t;
            teams.AddTeam(team);
        }

        string savedTeams = StringSerializationAPI.Serialize(typeof(TeamManager), teams);
        string savedPlayers = StringSerializationAPI.Serialize(typeof(PlayerManager), players);
        TeamManager loadedTeams = (TeamManager)StringSerializationAPI.Deserialize(typeof(TeamManager), savedTeams);
        PlayerManager loadedPlayers = (PlayerManager)StringSerializationAPI.Deserialize(typeof(PlayerManager), savedPlayers);

        Assert.Equal(savedTeams, StringSerializationAPI.Serialize(typeof(TeamManager), loadedTeams));
        Assert.Equal(savedPlayers, StringSerializationAPI.Serialize(typeof(PlayerManager), loadedPlayers));
        ITeam second = loadedTeams.getTeam(1);
        Assert.Equal("Team 1", second.Name);
        Assert.Equal(4, second.Points);
        Assert.Equal(new[] { 3, 4, 5 }, second.AllPlayers);
        IPlayer pacer = loadedPlayers.getPlayer(3);
        Assert.Equal(players.getPlayer(3).PlayerSkill.getOverallRating(), pacer.PlayerSkill.getOverallRating());
        Assert.Equal(PlayerType.PACER, pacer.PlayerType);
        Assert.IsType<GradeA>(pacer.Grade);
        Assert.Equal(players.getPlayer(3).BattingHistory.Run, pacer.BattingHistory.Run);
    }
}
