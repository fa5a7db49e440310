/*
 * Runs a fresh career through the club's screens by opening scenes, sending tap, type, touch and
 * event commands through Do, stepping engine frames, and then reading the data managers behind
 * each screen. Every test starts from NewCareer, which takes the first country and its first team.
 * Tests also write coins, pechanium, energy and squad lists directly to set up edge cases such as
 * one coin short or a full squad. Most tests end by asserting that Engine.Errors is empty. The
 * properties below are evaluated on each access, so they always read the current controller.
 */
using System;
using System.Linq;
using CoreData;
using UnityEngine;
using Xunit;

/// <summary>
/// The club's screens: training, merchandise, public relations, team management, buying and selling
/// players, the shop and the booster cards before a match.
/// </summary>
public class ClubTests : GameTest
{
    GameController Controller => GameController.Controller();
    Inventory Wallet => Controller.GetPlayerInventory();
    /// <summary>
    /// Resolves the gamer's own team through GamePlayer.TeamId on every call, so renames and sales
    /// show up at once.
    /// </summary>
    ITeam Team => Controller.DataManager.TeamManager.getTeam(Controller.DataManager.GamePlayer.TeamId);
    IPlayer Player(int id) => Controller.DataManager.PlayerManager.getPlayer(id);
    /// <summary>
    /// The tests read an active notifier as the sign that a purchase or action was refused for lack
    /// of resources.
    /// </summary>
    bool Notified => NoResourceNotifier.instance.gameObject.activeSelf;

    /// <summary>A new career, as the creation screen makes one.</summary>
    void NewCareer()
    {
        Open("GameFirstScene");
        CountryInfos country = Controller.DataManager.countryData.countryInfos[0];
        // The controller exists once the first scene is open, so InitGamePlayer can be called
        // before the data load scene builds the career.
        Controller.InitGamePlayer(new PlayerInfoTemp { playerName = "Alice", countryName = country.countryName, teamName = country.teams[0].fullName });
        Open(Scenes.DATA_LOAD_SCENE);
        Engine.Step(10);
    }

    [Fact]
    public void TrainingRaisesThePlayersBattingWhenItsTimeIsUpButNotWithoutTheCoins()
    {
        NewCareer();
        IPlayer trainee = Player(Team.BestEleven[0]);
        // A generated player can start at his grade's top, where training stops; this one is below it.
        while (!trainee.isTrainable())
        {
            trainee.PlayerSkill.Power.UpgradeSkill(-5);
            trainee.PlayerSkill.Contact.UpgradeSkill(-5);
        }
        Open(Scenes.TRAINING);
        // A new career's facility trains one player: its slot is free, the other four stay locked and show no other state.
        Assert.StartsWith("no active button", Do("tap CompletedSlot"));
        Do("tap FreeSlot");
        // Each train button opens its own panel, which back closes.
        Do("tap TrainBowlingButton");
        // While the bowling panel is open, the batting panel's button cannot be pressed.
        Assert.StartsWith("no active button", Do("tap BattingTrainButton"));
        Do("back");
        Assert.Empty(Engine.Errors);
        Do("tap TrainBattingButton");
        // The rating and cost are read before any coins are set, so the checks below compare
        // against the untrained values.
        int before = trainee.PlayerSkill.getBattingRating(), cost = trainee.PlayerSkill.GetBattingTrainingCost();
        // One coin below the cost: the notifier shows and no training starts.
        Wallet.TotalCoin = cost - 1;
        Do("tap BattingTrainButton");
        Assert.True(Notified);
        Assert.False(trainee.PlayerSkill.IsBattingTraining);

        // Exactly the cost, so a wallet of 0 afterwards shows the full cost was taken.
        Wallet.TotalCoin = cost;
        Do("tap BattingTrainButton");
        Assert.Equal(0, Wallet.TotalCoin);
        Assert.True(trainee.PlayerSkill.IsBattingTraining);
        // Runs 300 × 30 frames plus 10 more, enough for the batting training to end and its flag
        // to clear.
        Engine.Step(300 * 30 + 10);
        Assert.False(trainee.PlayerSkill.IsBattingTraining);
        // Power and contact each rise 5 to 9 but stop at 100, so a rating near the top rises less.
        Assert.InRange(trainee.PlayerSkill.getBattingRating(), Math.Min(before + 1, 100), before + 9);
        Assert.Equal(1, trainee.NoOfTimesTrained);
        // Finishing the training leaves the scene on Training until its completed panel is closed.
        Engine.Step(100);
        Assert.Equal(Scenes.TRAINING, ActiveScene);
        Assert.Empty(Engine.Errors);
        Do("tap CompletedCloseButton");
        Do("back");
        Assert.Equal(Scenes.HOME_SCENE, ActiveScene);
    }

    [Fact]
    public void MerchandiseIsCollectedBoostedAndWonOnTheLuckyDraw()
    {
        NewCareer();
        Open(Scenes.MERCHANDISE);
        // The collection timer is looked up by the merchandise's own key. The steps below set its
        // exit time to 0 and step 2 frames so it runs out at once.
        ITimerSubscriber collection = CentralTimer.GetCentralTimer().GetSubscriber(Controller.DataManager.Merchandise.CollectionKey);
        MerchandiseLvlInfo level = Controller.DataManager.Merchandise.GetCurrentMerchandiseLvlInfo();
        int coins = Wallet.TotalCoin;
        Do("tap buttonBoost");
        // A boost takes exactly the current level's boostCost.
        Assert.Equal(coins - level.boostCost, Wallet.TotalCoin);
        Engine.Step(100);

        collection.SetExitTime(0);
        Engine.Step(2);
        coins = Wallet.TotalCoin;
        Do("tap buttonCollect");
        // Collecting pays the level's earning and restarts the timer, which is why it is not done
        // afterwards.
        Assert.Equal(coins + level.earning, Wallet.TotalCoin);
        Assert.False(collection.IsDone());

        collection.SetExitTime(0);
        Engine.Step(2);
        // The lucky draw also needs an expired timer. Its result shows as the "You Won" header,
        // and collecting returns the header to "Item On Sale".
        Do("tap buttonLucky");
        Engine.Step(600);
        Assert.Equal("You Won", MerchandiseControllerNew.instance.GetComponent<MerchUI>().headerText.text);
        Do("tap buttonCollect");
        Assert.Equal("Item On Sale", MerchandiseControllerNew.instance.GetComponent<MerchUI>().headerText.text);
        Assert.Empty(Engine.Errors);
        // A boost without the coins starts nothing and leaves back working.
        Wallet.TotalCoin = 0;
        Do("tap buttonBoost");
        Do("back");
        Assert.Equal(Scenes.HOME_SCENE, ActiveScene);

        // The draw's bronze and silver card prizes add cards of their own tier.
        CardCollection cards = Wallet.CardCollection;
        int bronze = cards.BroonzeCards.Sum(c => c.BoughtAmount), silver = cards.SilverCards.Sum(c => c.BoughtAmount), gold = cards.GoldCards.Sum(c => c.BoughtAmount);
        // Each card prize is built and consumed directly, without running the draw. With the gold
        // total unchanged, this shows each prize adds only to its own tier.
        new BoostCardUnique("BronzeCard", 1, string.Empty, string.Empty, Currency.COIN, 1).ConsumeItem();
        new BoostCardUnique("SilverCard", 1, string.Empty, string.Empty, Currency.COIN, 1).ConsumeItem();
        Assert.Equal(bronze + 1, cards.BroonzeCards.Sum(c => c.BoughtAmount));
        Assert.Equal(silver + 1, cards.SilverCards.Sum(c => c.BoughtAmount));
        Assert.Equal(gold, cards.GoldCards.Sum(c => c.BoughtAmount));
    }

    [Fact]
    public void AnInterviewPaysForItsTapsAndTheVaultPaysItsMilestone()
    {
        NewCareer();
        PublicRelations pr = Controller.DataManager.PublicRelations;
        // Ten coins are too few for a call: the notifier shows and the wallet stays at 10.
        Wallet.TotalCoin = 10;
        Open(Scenes.PUBLIC_RELATION);
        Do("tap callButton");
        Assert.True(Notified);
        Assert.Equal(10, Wallet.TotalCoin);

        Controller.DataManager.MatchConfig.FreePrRide = true;
        // The scene is reopened after FreePrRide is set, so the interview is offered again and can
        // be accepted.
        Open(Scenes.PUBLIC_RELATION);
        Do("tap acceptButton");
        Engine.Step(120);
        // Four taps during the interview give a TotalTapCount of 4 and a payment above the
        // starting 10 coins.
        for (int i = 0; i < 4; i++) Do("tap tapButton");
        Engine.Step(400);
        Assert.Equal(4, pr.TotalTapCount);
        Assert.True(Wallet.TotalCoin > 10);
        // The coins credited are the ones the congrats panel shows.
        Assert.Equal((Wallet.TotalCoin - 10).ToString(), UnityEngine.Object.FindObjectOfType<PublicRelation>().congratsEarnedCoinText.text);
        // The same amount is recorded as PR earning in the season's earning report.
        Assert.Equal(Wallet.TotalCoin - 10, Controller.DataManager.GamePlayer.SeasonStat.EarningReport.PrEarning);

        // Setting the tap count to the first milestone lets the vault be collected. Collecting
        // resets the count to 0.
        pr.TotalTapCount = pr.Milestones[0];
        int coins = Wallet.TotalCoin, pechanium = Wallet.TotalPechanium, energy = Controller.GetPlayerEnergy().CurrentEnergy;
        Do("tap vaultButton");
        Do("tap collectButton");
        Engine.Step(30);
        Assert.Equal(0, pr.TotalTapCount);
        // Any one of coins, pechanium or energy may rise, so the assertion accepts a gain in any
        // of the three.
        Assert.True(Wallet.TotalCoin > coins || Wallet.TotalPechanium > pechanium || Controller.GetPlayerEnergy().CurrentEnergy > energy);
        Assert.Equal(Scenes.HOME_SCENE, ActiveScene);
    }

    [Fact]
    public void TheSelectedBatsmanIsMadeCaptainAndKeeperInTeamManagement()
    {
        NewCareer();
        Open(Scenes.TEAM_MANAGEMENT);
        // The scene is reopened between the two taps. The name check then shows both roles landed
        // on the same first listed batsman.
        Do("tap captainButton");
        Open(Scenes.TEAM_MANAGEMENT);
        Do("tap keeperButton");
        // The first batsman row is read as child 1 of squadBatsman.
        BatsmanInfo first = UnityEngine.Object.FindObjectOfType<TeamManagementController>().squadBatsman.transform.GetChild(1).GetComponent<BatsmanInfo>();
        Assert.EndsWith(" (c) (wk)", first.playerName.text);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TeamManagementRenamesAPlayerAndTheTeamButNotWithAnEmptyOrTooLongName()
    {
        NewCareer();
        Open(Scenes.CLUB_HOUSE);
        Do("tap TeamManagementButton");
        Assert.Equal(Scenes.TEAM_MANAGEMENT, ActiveScene);
        Do("tap editButton");
        Do("type nameInputField Bob");
        Do("tap nameConfirmButton");
        // The edit button renames the first of the best eleven.
        Assert.Equal("Bob", Player(Team.BestEleven[0]).Name);

        Do("tap teamEditButton");
        // With nothing typed, confirm cannot be pressed, so an empty team name cannot be saved.
        Assert.StartsWith("no active button", Do("tap confirmButton"));
        Do("type inputField Falcons");
        Do("tap confirmButton");
        Assert.Equal("Falcons", Team.Name);
        // The rename also shows through the division manager's team with the same id.
        Assert.Equal("Falcons", Controller.DataManager.DivisionManager.GetTeam(Team.TeamId).Name);

        Do("tap teamEditButton");
        // A 23-character name is refused and the team keeps "Falcons".
        Do("type inputField The Very Long Team Name");
        Do("tap confirmButton");
        Assert.Equal("Falcons", Team.Name);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void APlayerIsBoughtFromAClassPackIntoTheSubstitutes()
    {
        NewCareer();
        Open(Scenes.CLUB_HOUSE);
        Do("tap BuyButton");
        Assert.Equal(Scenes.BUY_PLAYER, ActiveScene);
        int squad = Team.AllPlayers.Count, coins = Wallet.TotalCoin;
        // The first BuyButton tap opened this scene; this one is the buy screen's own button.
        Do("tap BuyButton");
        Do("tap OpenButton");
        // The default class pack costs 1000 coins.
        Assert.Equal(coins - 1000, Wallet.TotalCoin);
        Assert.Equal(squad + 1, Team.AllPlayers.Count);
        // The bought player is appended to both AllPlayers and the substitutes.
        int bought = Team.AllPlayers.Last();
        Assert.Equal(bought, Team.Substitute.Last());
        Assert.Contains(Player(bought).Grade.Grade, new[] { Grade.C, Grade.B });
        BuySellInfo record = Controller.DataManager.BoardOfDirectors.GetBuySellInfo();
        // Exactly one purchase is recorded, counted under C or B.
        Assert.Equal(1, record.playerBaughtC + record.playerBaughtB);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BuyingNeedsTheCoinsTheClassUnlockedAndRoomInTheSquad()
    {
        NewCareer();
        Open(Scenes.BUY_PLAYER);
        int squad = Team.AllPlayers.Count;
        // 999 is one coin below the 1000 pack, so the notifier shows.
        Wallet.TotalCoin = 999;
        Do("tap BuyButton");
        Assert.True(Notified);
        Engine.Step(30);
        Do("tap ClassS");
        // Class S is still locked for a new club house, so tapping it only shows this toast.
        Assert.StartsWith("Upgrade the Club House", ToastMessageScript.toast.toastText.text);

        Wallet.TotalCoin = 100000;
        while (Team.AllPlayers.Count < ClubHouseMainController.MAX_SQUAD_SIZE) Team.AddPlayerId(0);
        Do("tap ClassC");
        Do("tap BuyButton");
        Assert.Equal("Your squad is full. Sell a player to make room.", ToastMessageScript.toast.toastText.text);
        Assert.Equal(100000, Wallet.TotalCoin);
        // The refused buy adds no one and takes no coins. The count stays three above the starting
        // squad, where the loop stopped at the cap.
        Assert.Equal(squad + 3, Team.AllPlayers.Count);
    }

    [Fact]
    public void SellingAPlayerOfTheElevenPaysHisPriceAndASubstituteTakesHisPlaceDownToElevenPlayers()
    {
        NewCareer();
        Open(Scenes.CLUB_HOUSE);
        Do("tap SellButton");
        Assert.Equal(Scenes.SELL_PLAYER, ActiveScene);
        // The sell screen starts with this player selected. His price comes from his skill and
        // grade.
        IPlayer sold = Player(Team.BattingLineUp[0]);
        int price = Controller.DataManager.PlayerManager.GetSellPrice(sold.PlayerSkill, sold.Grade), coins = Wallet.TotalCoin;
        Do("tap sellButton");
        Assert.Equal(coins + price, Wallet.TotalCoin);
        Assert.DoesNotContain(sold.PlayerId, Team.AllPlayers);
        // A substitute fills the sold player's place, so both the eleven and the batting line-up
        // still hold 11.
        Assert.Equal(11, Team.BestEleven.Count);
        Assert.Equal(11, Team.BattingLineUp.Count);
        // The sale is recorded both in the season's earning report and in the board's buy and sell
        // record.
        Assert.Equal(price, Controller.DataManager.GamePlayer.SeasonStat.EarningReport.SellingPlayerEarning);
        Assert.Equal(price, Controller.DataManager.BoardOfDirectors.GetBuySellInfo().sellEarning);

        while (Team.AllPlayers.Count > 11) Do("tap sellButton");
        coins = Wallet.TotalCoin;
        Do("tap sellButton");
        Assert.Equal(11, Team.AllPlayers.Count);
        Assert.Equal(coins, Wallet.TotalCoin);
        Assert.Equal("A squad needs at least 11 players.", ToastMessageScript.toast.toastText.text);
        // With no substitute left their tab selects no one, and there is nothing to sell.
        Do("tap SubstituteTabButton");
        Assert.Equal("no active button sellButton", Do("tap sellButton"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheShopSellsCoinsEnergyAndACardPackThatOpens()
    {
        NewCareer();
        Open(Scenes.SHOP_SCENE);
        Do("tap BuyCoinButton");
        Do("tap confirmButton");
        // A new career starts with 25 pechanium and 1200 coins. 1000 coins cost 10 pechanium.
        Assert.Equal(25 - 10, Wallet.TotalPechanium);
        Assert.Equal(1200 + 1000, Wallet.TotalCoin);

        Controller.GetPlayerEnergy().CurrentEnergy = 10;
        Do("tap BuyEnergyButton");
        Do("tap confirmButton");
        // Five energy costs 250 coins, so energy goes from 10 to 15 and coins from 2200 to 1950.
        Assert.Equal(15, Controller.GetPlayerEnergy().CurrentEnergy);
        Assert.Equal(2200 - 250, Wallet.TotalCoin);

        Do("tap BuyPackButton");
        Do("tap confirmButton");
        // The bought pack adds three bronze cards. The 400 steps let its opening finish before it
        // is collected.
        Assert.Equal(3, Controller.DataManager.GamePlayer.Inventory.CardCollection.BroonzeCards.Sum(c => c.BoughtAmount));
        Engine.Step(400);
        Do("tap CollectButton");
        Assert.False(CardOpeningController.GetInstance().gameObject.activeSelf);
        // A pack of seven whose draws fall on two of its three cards opens as well.
        Wallet.TotalPechanium = Wallet.TotalCoin = 10000;
        // Invokes the button's onClick directly, which buys the fourth card item's pack.
        UnityEngine.Object.FindObjectOfType<CardPanelController>().cardItems[3].transform.GetChild(2).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        // The fixed seed makes the pack's draws fall as the comment above describes.
        UnityEngine.Random.InitState(6);
        Do("tap confirmButton");
        Engine.Step(400);
        Do("tap CollectButton");
        Assert.False(CardOpeningController.GetInstance().gameObject.activeSelf);

        // Five pechanium is below the 10 needed for coins, so the notifier shows and no confirm
        // button appears.
        Wallet.TotalPechanium = 5;
        Do("tap BuyCoinButton");
        Assert.True(Notified);
        Assert.StartsWith("no active button", Do("tap confirmButton"));
        Assert.Equal(5, Wallet.TotalPechanium);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ABoosterCardIsTakenIntoTheMatchButNotOneThatWasNeverBoughtAndIsSpentThereOnTheStriker()
    {
        NewCareer();
        Controller.DataManager.TutorialController.GuidedMatchDone();
        Controller.SimulatePlayerMatch(Controller.DataManager.FixtureManager.NextPlayerMatch());
        Card shotStrength = Controller.DataManager.GamePlayer.Inventory.CardCollection.BroonzeCards[2];
        // Two bought, so one remains after the card is taken into the match.
        shotStrength.BoughtAmount = 2;
        Open(Scenes.CARD_SELECTION);
        Do("tap battingCard");
        // Skip cannot be pressed while the batting card panel is open.
        Assert.StartsWith("no active button", Do("tap skipButton"));
        Do("tap ShotStrengthCard");
        Do("tap Slot0");
        // The gold tier cannot be picked, since no gold card was bought in this career.
        Assert.StartsWith("no active button", Do("tap GoldButton"));
        Do("tap BronzeButton");
        Engine.Step(100);
        Do("tap NextButton");
        Assert.Equal(Scenes.VS_SCREEN, ActiveScene);
        // Taking the card into the match spends one of the two, and the match config holds that
        // same card object.
        Assert.Equal(1, shotStrength.BoughtAmount);
        Assert.Same(shotStrength, Controller.DataManager.MatchConfig.selectedCards[0]);

        // A toss lost, the opponent bowling first: the gamer plays with his striker and spends the card before the ball.
        Engine.Step(270);
        // The fixed seed settles the toss as described above.
        UnityEngine.Random.InitState(1);
        Do("touch 960 200");
        Do("event TossControllerNew StartDragging");
        Do("touch 960 700");
        Do("event TossControllerNew EndTossDrag");
        Engine.Step(150);
        Assert.Equal(Scenes.MATCH_SIM, ActiveScene);
        Do("tap playWithButton");
        Do("tap autoSimBtn");
        Engine.Step(150);
        Do("tap card1");
        Do("tap use");
        // Using the card empties its slot and gives the striker a batting booster of power 3.
        Assert.Null(Controller.DataManager.MatchConfig.selectedCards[0]);
        string striker = UnityEngine.Object.FindObjectOfType<BattingMinigameController>().GetStrikerName();
        Assert.Equal(3, CardConsumption.GetInstance().GetBatsmanBooster(striker).power);
        Do("tap startBatting");
        Engine.Step(10);
        Do("event Bowler DeliverBall");
        Engine.Step(150);
        // After one delivery the score shows 0.1 overs.
        Assert.Contains("overs: 0.1", Do("show"));
        Assert.Empty(Engine.Errors);
    }
}
