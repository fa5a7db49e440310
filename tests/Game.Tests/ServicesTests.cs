using CoreData;
using UnityEngine;
using Xunit;

/// <summary>
/// The outside services as the game reaches them: rewarded videos, pechanium bought with real
/// money, and the Play Games and Facebook sign-ins, which are refused.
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
    public void APechaniumPackIsDeclinedAndAddsNothingUnlessItIsPaid()
    {
        NewCareer();
        Open(Scenes.SHOP_SCENE);
        Do("tap pechaniumBtn");
        int pechanium = Wallet.TotalPechanium;
        Do("tap BuySmallButton");
        Assert.Equal(pechanium, Wallet.TotalPechanium);
        Assert.Equal("Payment failed. Please try again.", ToastMessageScript.toast.toastText.text);

        UnityEngine.Purchasing.StoreStandIn.ApproveNextPurchase();
        Do("tap BuyMediumButton");
        int pack = IAPController.instance.iapItemCollection.PechanimumIAPPacks[1].Quantity;
        Assert.Equal(pechanium + pack, Wallet.TotalPechanium);
        Assert.True(Controller.DataManager.VipController.IsUmpireSkipEnabled());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ARefusedPlayGamesSignInOpensNothingAndPlayGoesOn()
    {
        NewCareer();
        HomeSceneController home = Object.FindObjectOfType<HomeSceneController>();
        Do("tap gpgsButton");
        Assert.False(home.gpgsPanel.activeSelf);
        Assert.True(Controller.GpgsLoginTriedOnce);
        Do("tap shop");
        Engine.Step(10);
        Assert.Equal(Scenes.SHOP_SCENE, ActiveScene);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ARefusedFacebookLoginGoesHomeWithTheCareerUnchangedAndInvitesAndGiftsAreNotSent()
    {
        NewCareer();
        int coins = Wallet.TotalCoin, pechanium = Wallet.TotalPechanium, energy = Controller.GetPlayerEnergy().CurrentEnergy;
        Open(Scenes.FACEBOOK);
        Do("tap inviteTabButton");
        Do("tap sendGiftTabButton");
        Do("tap coinGiftButton");
        Do("tap selectGiftButton");
        Do("tap sendGiftButton");
        Assert.Equal(2, Log.FindAll(line => line == "The user is not logged in to Facebook").Count);

        Do("tap fbLogin");
        Engine.Step(100);
        Assert.Equal(Scenes.HOME_SCENE, ActiveScene);
        Assert.False(FacebookManager.instance.IsDataReady());
        Assert.Equal(coins, Wallet.TotalCoin);
        Assert.Equal(pechanium, Wallet.TotalPechanium);
        Assert.Equal(energy, Controller.GetPlayerEnergy().CurrentEnergy);
        Assert.Empty(Engine.Errors);
    }
}
