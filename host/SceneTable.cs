// The scene data of the host, which plays Unity's part: each scene of the game by name, with the
// scripts its objects hold (a Type[] puts several scripts on one object), and of what a scene file
// would give them only what the game's code needs: the rows its data fixes (With), children it
// reaches by index, named so they can be tapped (Children), fields pointing at objects the scene
// already holds (Link), scripts on such children (Holds), which script answers for an interface
// several implement (Use), where the few objects the minigame measures from stand (At), which
// objects start hidden (Hidden), which panel an object sits in (In), and an inspector switch the
// code reads but never sets (Set).
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Program.Main calls Register once, before it loads "Splash", so every scene the game or the scene
/// command loads must be registered here. A name missing from this table makes the scene command
/// answer "no scene NAME".
/// </summary>
public static class SceneTable
{
    /// <summary>
    /// Each argument is one object of the scene, kept in the order given. A Type[] argument stays a
    /// single entry, so its scripts share one object.
    /// </summary>
    static SceneDefinition Scene(params object[] objects) => new SceneDefinition(objects);

    /// <summary>A scene whose controller the back button finds through RunTimeBackButton, on the same object.</summary>
    static SceneDefinition Screen(Type controller, params object[] others)
    {
        // The array is two entries longer than others because the first two slots are fixed. For
        // example, Screen(typeof(LeagueHome), typeof(NewHud)) yields three objects: {LeagueHome,
        // RunTimeBackButton}, then BackButtonController, then NewHud.
        var objects = new object[others.Length + 2];
        // Putting the controller and RunTimeBackButton in one Type[] places both scripts on the
        // same object, which is where the summary says the back button finds its controller.
        objects[0] = new[] { controller, typeof(RunTimeBackButton) };
        objects[1] = typeof(BackButtonController);
        // Entries of others are copied as they stand, so a Type[] among them stays one
        // multi-script object. MatchParts, for instance, ends with the minigame's three-script
        // object.
        others.CopyTo(objects, 2);
        return new SceneDefinition(objects);
    }

    /// <summary>
    /// The two lists are joined without flattening any Type[] inside them. A 2-entry list and a
    /// 3-entry list give 5 entries, with first's entries ahead of second's.
    /// </summary>
    static object[] Concat(object[] first, object[] second)
    {
        var all = new object[first.Length + second.Length];
        first.CopyTo(all, 0);
        // Second's entries start at index first.Length, right after first's, so neither list
        // overwrites the other.
        second.CopyTo(all, first.Length);
        return all;
    }

    /// <summary>The minigame's objects, which the tutorial and both match screens hold; a scene's own objects go before its minigame object.</summary>
    static object[] MinigameParts(params Type[] sceneOwn) => Concat(
        Concat(new object[] { typeof(RunTimeData), typeof(MinigameUIController), typeof(BattingMeterFill), typeof(CardConsumption), typeof(ComboManager), typeof(MinigameStaticSoundManager) }, sceneOwn),
        new object[] { new[] { typeof(FielderManager), typeof(RunningBetweenWicket), typeof(BattingMinigameController) } });

    /// <summary>
    /// Minigame turns each name into a field path, for example "four" into
    /// "MinigameStaticSoundManager.fourCommentary", and gives that field a length of 1. With 20
    /// names, 20 fields get one clip each, so a new commentary field needs its name added here.
    /// </summary>
    static readonly string[] Commentaries = { "four", "six", "three", "two", "one", "fifty", "hundred", "maiden", "hattrick", "situational",
        "bowledOut", "lbwOut", "runOut", "catchOut", "runOutThird", "dotBall", "noBall", "wideBall", "firstBall", "dropCatch" };

    /// <summary>
    /// The minigame's phases as children 0 to 5 of its object, its list lengths, the booster cards'
    /// buttons in their panel (use beside the description, in the panel it hides), one clip for each
    /// commentary, and the pitch: the striker's stumps on the crease line (the data's pitch end) and
    /// the bowler's drop-zone marker on the pitch at a yorker length.
    /// </summary>
    static SceneDefinition Minigame(SceneDefinition scene)
    {
        scene.Children("BattingMinigameController", "PhaseOne", "PhaseTwo", "PhaseThree", "PhaseFour", "Appeal", "SuperBall").With("Minimap.dotsPanel", 11)
            .With("FielderManager.fielderCollections", 10).With("ComboManager/0", 6).With("MinigameUIController.infoSlider", 4)
            .Use(typeof(IBowlingInteraction), typeof(BowlingInteractionSwipe))
            .In("CardSelectionUIController.card1", "cardSelectionPanel").In("CardSelectionUIController.card2", "cardSelectionPanel")
            .In("CardSelectionUIController.card3", "cardSelectionPanel").In("CardSelectionUIController.use", "description")
            .At("RunTimeData.StampController", 10.06f, 0, 0).At("Bowler.dropZone", 8.2f, 0, 0.1f);
        // This loops 20 times, once per entry of Commentaries, so each commentary field holds
        // exactly one clip.
        foreach (string commentary in Commentaries) scene.With("MinigameStaticSoundManager." + commentary + "Commentary", 1);
        // The same definition that came in goes back out. MatchScreen therefore keeps chaining on
        // it.
        return scene;
    }

    /// <summary>The objects both match screens hold after their controller: the HUD, the ads, the booster cards' sprites and the minigame.</summary>
    static object[] MatchParts() => Concat(new object[] { typeof(NewHud), typeof(IronSourceAdsController), typeof(CardSpriteRef) }, MinigameParts());

    /// <summary>A match screen: the minigame, the right panel's and the player selection's rows, the booster cards' sprites, and the match's phases three and four.</summary>
    static SceneDefinition MatchScreen(SceneDefinition scene) => Minigame(scene).With("CardSpriteRef.cardSprite", 28)
        .With("MatchSimRightPanel.battingSprite", 4).With("MatchSimRightPanel.bowlingSprite", 4).With("MatchSimRightPanel.ball", 6)
        .With("NewNextPlayerSelection.batsmanBoxPanel", 11).With("NewNextPlayerSelection.bowlerBoxPanel", 7)
        .Use(typeof(PhaseThree), typeof(PhaseThreeController)).Use(typeof(PhaseFour), typeof(PhaseFourController));

    /// <summary>A scene's purchase confirmation: its pop-up starts hidden, with the confirm and cancel buttons inside it.</summary>
    static SceneDefinition Confirming(SceneDefinition scene) =>
        scene.Hidden("ConfirmPanel.confirmPopUp").In("ConfirmPanel.confirmButton", "confirmPopUp").In("ConfirmPanel.cancelButton", "confirmPopUp");

    /// <summary>The training screen's five slots, each showing its locked state as the prefab starts it: free, in training and completed start hidden.</summary>
    static SceneDefinition TrainingSlots(SceneDefinition scene)
    {
        // The screen has five slots, indexes 0 to 4.
        for (int i = 0; i < 5; i++)
        {
            // The path follows the names given in the training scene's chain.
            // TrainingEntryController/0 is SlotPanel, and its child 1 is Slots. So
            // "TrainingEntryController/0/1/2" is the third slot.
            string slot = "TrainingEntryController/0/1/" + i;
            // The four children of each slot are named by index 0 to 3. Hiding children 1 to 3
            // leaves only LockedSlot (child 0) showing. For slot 2,
            // "TrainingEntryController/0/1/2/1" is its hidden FreeSlot.
            scene.Children(slot, "LockedSlot", "FreeSlot", "InTrainingSlot", "CompletedSlot").Hidden(slot + "/1").Hidden(slot + "/2").Hidden(slot + "/3");
        }
        // The slots are added after the rest of the training screen's chain. That chain has
        // already named the SlotPanel and Slots steps the slot paths go through.
        return scene;
    }

    /// <summary>
    /// This makes one Register call per scene. Two names are string literals and the rest come from
    /// Scenes constants, so a scene is loadable only under the name given here.
    /// </summary>
    public static void Register()
    {
        // This literal must match the name Program.Main loads first, or the run starts on no
        // scene.
        SceneManager.Register("Splash", Scene(typeof(SplashScreen), typeof(BackButtonController), typeof(ToastMessageScript)));
        // The first object carries five scripts together. Set turns on
        // GameController.isCaptainWkEnabled, because nothing else in the game sets it. Each
        // background music field gets one clip.
        SceneManager.Register("GameFirstScene", Scene(new[] { typeof(GameController), typeof(DataManager), typeof(FacebookManager), typeof(IronSourceAdsController), typeof(IAPController) }, typeof(Loader), typeof(AudioController), typeof(ShowDateChecker), typeof(ToastMessageScript), typeof(SpriteManager), typeof(NoResourceNotifier), typeof(CurrencyEffect))
            .With("AudioController.menuBGM", 1).With("AudioController.miniGameBGM", 1).Set("GameController.isCaptainWkEnabled", true));
        // With only a controller given, Screen builds a two-object scene: the controller with
        // RunTimeBackButton, then BackButtonController.
        SceneManager.Register(Scenes.MAIN_MENU, Screen(typeof(MainMenuController)));
        // The tutorial's own two objects go first. MinigameParts then puts StandaloneTutorialUI
        // and TutObjectives after the six shared scripts and before the object holding
        // BattingMinigameController. Both minigameObject fields link to that last object. The
        // tutorial picks TuorialPhaseThree and CorePhaseFour, where match screens pick the
        // PhaseThreeController and PhaseFourController variants. It is built with Scene, so it has
        // no RunTimeBackButton.
        SceneManager.Register(Scenes.STANDALONE_TUTORIAL, Minigame(Scene(Concat(new object[] { typeof(StandaloneTutorial), typeof(BackButtonController) }, MinigameParts(typeof(StandaloneTutorialUI), typeof(TutObjectives)))))
            .Link("StandaloneTutorial.minigameObject", typeof(BattingMinigameController)).Link("StandaloneTutorialUI.minigameObject", typeof(BattingMinigameController))
            .With("TutObjectives.ticks", 7).Use(typeof(PhaseThree), typeof(TuorialPhaseThree)).Use(typeof(PhaseFour), typeof(CorePhaseFour)));
        // The player creation scene has five single-script objects and no Screen wrapper.
        SceneManager.Register(Scenes.PLAYER_CREATION, Scene(typeof(FlagPanel), typeof(TeamPanel), typeof(JerseyColorSelection), typeof(PlayerCreationNew), typeof(BackButtonController)));
        SceneManager.Register(Scenes.DATA_LOAD_SCENE, Scene(typeof(DataLoadingController), typeof(BackButtonController)));
        // The home scene builds Screen's shape by hand, with three scripts on its first object,
        // RunTimeBackButton among them. In homeScenePanel/0/0/0, children 2 and 3 are named
        // coinAmount and pechaniumAmount, and the HomeHud links point at exactly those paths.
        // Energy is reached as /4/0/0 for the fill and /4/0/1 for the amount. Children 2 and 6 of
        // ButtonStateManager's path share the name TrainingFacilityUI, so tap TrainingFacilityUI
        // matches both, and Program.Active takes the first interactable button found.
        SceneManager.Register(Scenes.HOME_SCENE, Confirming(Scene(new[] { typeof(HomeSceneController), typeof(ButtonStateManager), typeof(RunTimeBackButton) },
                typeof(BackButtonController), typeof(HomeHud), typeof(HourlyBonusController), typeof(BoardObjectiveHS), typeof(DailyLoginController),
                typeof(FacilitySpriteReference), typeof(ConfirmPanel), typeof(HomeScreenStaticSoundManager), typeof(GreedyGameFetchController), typeof(UserStatUI)))
            .Link("HomeSceneController.userStatPanel", typeof(UserStatUI)).Hidden("HomeSceneController.gpgsPanel")
            .Children("ButtonStateManager.homeScenePanel/0/1", "StadiumFacilityUI", "ClubHouseFacilityUI", "TrainingFacilityUI",
                "MerchandiseFacilityUI", "PRFacilityUI", "Child5", "TrainingFacilityUI")
            .Children("HomeSceneController.homeScenePanel/0/1", "Child0", "Child1", "Child2", "Child3", "Child4", "shop")
            .Children("HomeSceneController.homeScenePanel/0/0/0", "Child0", "Child1", "coinAmount", "pechaniumAmount")
            .Children("HomeSceneController.homeScenePanel/0/0/0/4/0", "energyFill", "energyAmount")
            .Link("HomeHud.coinAmount", "HomeSceneController.homeScenePanel/0/0/0/2").Link("HomeHud.pechaniumAmount", "HomeSceneController.homeScenePanel/0/0/0/3")
            .Link("HomeHud.energyAmount", "HomeSceneController.homeScenePanel/0/0/0/4/0/1").Link("HomeHud.energyFill", "HomeSceneController.homeScenePanel/0/0/0/4/0/0")
            .Children("UpgradeUI.commonUpgradePanel", "closeUpgradePanel", "descriptionPanel", "facilityImage", "upgradedLevel", "currentLevel",
                "upgradeCost", "Child6", "timeRemaining", "upgradeButton", "Child9", "costType", "Child11", "instantButton", "watchButton",
                "staticText", "readyTimer")
            .With("BoardObjectiveHS.objectiveList", 3).With("DailyLoginController.itemList", 7)
            .With("QuestController.descriptions", 3).With("QuestController.progress", 3).With("QuestController.rewards", 3)
            .With("QuestController.collectButtons", 3).With("QuestController.collectedMarks", 3));
        // cupHolder gets a list of three entries.
        SceneManager.Register(Scenes.SEASON_START, Scene(typeof(SeasonStartController), typeof(BackButtonController)).With("SeasonStartController.cupHolder", 3));
        // objectiveList gets the same length of three that the home scene gives BoardObjectiveHS.
        SceneManager.Register(Scenes.BOARD_OBJECTIVE_SS, Scene(typeof(ObjectiveControllerSS), typeof(BoardObjectiveHS), typeof(BackButtonController)).With("BoardObjectiveHS.objectiveList", 3));
        // Naming child 0 of actionPanel "playButton" lets the command tap playButton find it. The
        // match, scroll and standing lists get 9, 9 and 10 entries.
        SceneManager.Register(Scenes.LEAGUE_HOME, Screen(typeof(LeagueHome), typeof(NewHud)).Children("LeagueHome.actionPanel", "playButton")
            .With("LeagueHome.matchesPanel", 9).With("ScrollMenu.panel", 9).With("TeamStandingUI.infoHolder", 10));
        // The swap panel's three children are named in order, with the swap button between the two
        // player boxes.
        SceneManager.Register(Scenes.SQUAD_SELECTION, Screen(typeof(SquadSceneController), typeof(NewHud))
            .Children("SquadControllerNew.swapPanel", "playerBox1", "swapButton", "playerBox2"));
        // The three In calls place the batting card, the bowling card and the skip button inside
        // introducingPanel. mainPanel/0 holds the batting tab's four cards (at /0/0) and the
        // bowling tab's three (at /0/1). mainPanel/1 holds three slots, and each slot's child 1
        // holds Bronze, Silver and Gold buttons. Those names repeat across slots, so tapping
        // BronzeButton takes the first interactable one of the three.
        SceneManager.Register(Scenes.CARD_SELECTION, Screen(typeof(GameCardSelectionController), typeof(NewHud), typeof(CardSpriteRef), typeof(PRstaticSoundManager))
            .With("CardSpriteRef.cardSprite", 28).In("GameCardSelectionController.battingCard", "introducingPanel")
            .In("GameCardSelectionController.bowlingCard", "introducingPanel").In("GameCardSelectionController.skipButton", "introducingPanel")
            .Children("GameCardUI.mainPanel", "InventoryPanel", "SlotPanel", "Child2", "NextButton", "ShopButton")
            .Children("GameCardUI.mainPanel/0", "BattingCardPanel", "BowlingCardPanel", "BattingTab", "BowlingTab")
            .Children("GameCardUI.mainPanel/0/0", "ShotStrengthCard", "TeamBoosterCard", "BulletTimeCard", "CoinBoosterCard")
            .Children("GameCardUI.mainPanel/0/1", "RunLimiterCard", "WicketHunterCard", "PerfectBallCard")
            .Children("GameCardUI.mainPanel/1", "Slot0", "Slot1", "Slot2")
            .Children("GameCardUI.mainPanel/1/0", "TextPanel", "ButtonPanel", "GlowPanel", "CloseSlotButton")
            .Children("GameCardUI.mainPanel/1/0/1", "BronzeButton", "SilverButton", "GoldButton")
            .Children("GameCardUI.mainPanel/1/1", "TextPanel", "ButtonPanel", "GlowPanel", "CloseSlotButton")
            .Children("GameCardUI.mainPanel/1/1/1", "BronzeButton", "SilverButton", "GoldButton")
            .Children("GameCardUI.mainPanel/1/2", "TextPanel", "ButtonPanel", "GlowPanel", "CloseSlotButton")
            .Children("GameCardUI.mainPanel/1/2/1", "BronzeButton", "SilverButton", "GoldButton"));
        // The versus screen is a single controller plus the back button object.
        SceneManager.Register(Scenes.VS_SCREEN, Scene(typeof(VersusController), typeof(BackButtonController)));
        // headButton and tailButton are children 0 and 1 of tossPanel. Both result panels start
        // hidden. In winPanel, children 4 and 5 are the batting and bowling choice buttons.
        SceneManager.Register(Scenes.TOSS_SELECTION, Screen(typeof(TossControllerNew)).Children("TossControllerNew.tossPanel", "headButton", "tailButton")
            .Children("TossControllerNew.winPanel", "Child0", "Child1", "Child2", "winCoinImage", "battingButton", "bowlingButton")
            .Children("TossControllerNew.losePanel", "Child0", "Child1", "loseText", "loseCoinImage")
            .Hidden("TossControllerNew.winPanel").Hidden("TossControllerNew.losePanel"));
        // The loading screen has no Screen wrapper.
        SceneManager.Register(Scenes.LOADING, Scene(typeof(LoadingController), typeof(BackButtonController)));
        // The object order is {MatchSimTemp, RunTimeBackButton}, then BackButtonController,
        // NewHud, the ads and card sprite scripts, the six minigame scripts, and finally the
        // minigame object. The link gives minigameObejct, named as it stands, that last object.
        SceneManager.Register(Scenes.MATCH_SIM, MatchScreen(Screen(typeof(MatchSimTemp), MatchParts()))
            .Link("MatchSimTemp.minigameObejct", typeof(BattingMinigameController)));
        // The guided match uses Scene instead of Screen, so GuidedController gets no
        // RunTimeBackButton. Otherwise it holds the same parts and link as the plain match screen.
        SceneManager.Register(Scenes.MATCH_SIM_GUIDED, MatchScreen(Scene(Concat(new object[] { typeof(GuidedController), typeof(BackButtonController) }, MatchParts())))
            .Link("GuidedController.minigameObejct", typeof(BattingMinigameController)));
        // The four scorecard lists get 3, 2, 3 and 2 entries, and the reward lists get 9 and 4.
        // The card sprite count of 28 is the same as every other scene holding CardSpriteRef.
        SceneManager.Register(Scenes.MATCH_END_RESULT, Screen(typeof(MatchEndController), typeof(IronSourceAdsController), typeof(CardSpriteRef))
            .With("MatchEndController.fIBattingSC", 3).With("MatchEndController.fIBowlingSC", 2).With("MatchEndController.sIBattingSC", 3).With("MatchEndController.sIBowlingSC", 2)
            .With("RewardUI.allGO", 9).With("RewardUI.cardsInfo", 4).With("CardSpriteRef.cardSprite", 28));
        // In the confirmation pop-up, children 1 and 2 are LeaveButton and StayButton.
        SceneManager.Register(Scenes.PUBLIC_RELATION, Screen(typeof(PublicRelation), typeof(NewHud), typeof(PRstaticSoundManager))
            .Children("PublicRelation.confirmationPopUp", "Child0", "LeaveButton", "StayButton")
            .With("VaultController.textAnim", 10).With("VaultController.currencySprites", 3));
        // Several links share one target: both squadPanel fields point at the TrainingSquad
        // object, and both playerCard fields at PlayerCardInfo. TrainingSquad's child 0 gets 11
        // rows and child 1 gets 7, matching MainTeamPanel and SubstitutePanel. In each detail
        // pop-up, the buttons sit under child 1, Panel. All three pop-ups start hidden.
        SceneManager.Register(Scenes.TRAINING, TrainingSlots(Screen(typeof(TrainingControllers), typeof(NewHud), typeof(TrainingEntryController), typeof(TrainingSquad),
                typeof(TrainingState), typeof(BattingTrainingDetails), typeof(BowlingTrainingDetails), typeof(TrainingCompleted), typeof(PlayerCardInfo), typeof(IronSourceAdsController))
            .Link("TrainingControllers.squadPanel", typeof(TrainingSquad)).Link("TrainingEntryController.squadPanel", typeof(TrainingSquad))
            .Link("TrainingEntryController.playerCard", typeof(PlayerCardInfo)).Link("TrainingSquad.playerCard", typeof(PlayerCardInfo))
            .Link("TrainingEntryController.trainingStateGO", typeof(TrainingState)).Link("BattingTrainingDetails.trainingEntryPanel", typeof(TrainingEntryController))
            .Children("TrainingEntryController", "SlotPanel").Children("TrainingEntryController/0", "Header", "Slots")
            .Children("TrainingSquad", "MainTeamPanel", "SubstitutePanel", "MainTabButton", "SubstituteTabButton")
            .With("TrainingSquad/0", 11).With("TrainingSquad/1", 7)
            .Children("TrainingState", "TrainBattingButton", "TrainBowlingButton", "FullyTrained")
            .Children("BattingTrainingDetails", "Background", "Panel")
            .Children("BattingTrainingDetails/1", "BattingCloseButton", "Child1", "BattingTrainButton", "BattingInstantButton")
            .Children("BowlingTrainingDetails", "Background", "Panel")
            .Children("BowlingTrainingDetails/1", "BowlingCloseButton", "Child1", "BowlingTrainButton", "BowlingInstantButton")
            .Hidden("BattingTrainingDetails").Hidden("BowlingTrainingDetails")
            .Children("TrainingCompleted", "Background", "Panel").Children("TrainingCompleted/1", "CompletedCloseButton").Hidden("TrainingCompleted")));
        // A bare script name with no field or index applies to that script's own object, as
        // Children("TrainingSquad", ...) does. Here it gives RoulleteManager 9 entries.
        SceneManager.Register(Scenes.MERCHANDISE, Screen(typeof(MerchandiseControllerNew), typeof(NewHud), typeof(RoulleteManager), typeof(MerchandiseStaticSoundmanager))
            .With("MerchandiseControllerNew.itemSprites", 10).With("RoulleteManager", 9));
        SceneManager.Register(Scenes.FACEBOOK, Scene(typeof(FacebookController), typeof(NewHud), typeof(BackButtonController)));
        // mainPanel/0 holds the four club house buttons, and mainPanel/3 holds the sell notice
        // with its buttons.
        SceneManager.Register(Scenes.CLUB_HOUSE, Screen(typeof(ClubHouseMainController), typeof(NewHud))
            .Children("ClubHouseMainUI.mainPanel/0", "TeamManagementButton", "BuyButton", "SellButton", "OfferButton")
            .Children("ClubHouseMainUI.mainPanel/3", "NotifyText", "NotifySellButton", "CancelButton"));
        // The squad lists get 12 entries and the substitute lists get 8.
        SceneManager.Register(Scenes.TEAM_MANAGEMENT, Screen(typeof(TeamManagementController), typeof(NewHud))
            .With("TeamManagementController.squadBatsman", 12).With("TeamManagementController.subBatsman", 8)
            .With("TeamManagementController.squadBowler", 12).With("TeamManagementController.subBowler", 8));
        // The buy flow's four panels are children 0 to 3 of buySegmentUI. The class buttons sit in
        // panel 0, the open button in panel 1, and the after-purchase buttons under 2/0.
        SceneManager.Register(Scenes.BUY_PLAYER, Screen(typeof(BuyPlayerController), typeof(NewHud), typeof(ClubHouseStaticSoundManager))
            .Children("BuyPlayerController.buySegmentUI", "BuyPanel", "CardPanel", "SuccessPanel", "SquadAddedPanel")
            .Children("BuyPlayerController.buySegmentUI/0", "ClassC", "ClassB", "ClassA", "ClassS", "BuyButton")
            .Children("BuyPlayerController.buySegmentUI/1", "Child0", "Child1", "Child2", "OpenButton")
            .Children("BuyPlayerController.buySegmentUI/2/0", "Child0", "CardHolder", "AddSquadButton", "BuyAgainButton", "HomeButton"));
        // The sell screen gives its team panels 11 and 7 rows, the same shape as the training
        // squad.
        SceneManager.Register(Scenes.SELL_PLAYER, Screen(typeof(SellSegmentController), typeof(NewHud), typeof(ClubHouseStaticSoundManager))
            .Children("SellSegmentController.sellTeamController", "MainTeamPanel", "SubstitutePanel", "MainTabButton", "SubstituteTabButton")
            .With("SellSegmentController.sellTeamController/0", 11).With("SellSegmentController.sellTeamController/1", 7));
        SceneManager.Register(Scenes.LEADERBOARD, Screen(typeof(LeaderBoardController)));
        // "rowItems[]" names the children of every element of a list. So each of the four coin
        // rows and four energy rows has its buy button at child 2. The four pechanium rows are
        // children 0 to 3 of PechaTabController, each holding IAPItemRow and each with its own
        // button name. Card opening children 2 to 4 are the three shown cards, each holding
        // CardOpeningInfo.
        SceneManager.Register(Scenes.SHOP_SCENE, Confirming(Screen(typeof(ShopManager), typeof(NewHud), typeof(ConfirmPanel), typeof(CoinTabController), typeof(PechaTabController),
                typeof(EnergyPanelController), typeof(CardPanelController), typeof(CardOpeningController), typeof(CardSpriteRef), typeof(IronSourceAdsController)))
            .With("CardSpriteRef.cardSprite", 28)
            .With("CoinTabController.rowItems", 4).Children("CoinTabController.rowItems[]", "Item", "Description", "BuyCoinButton")
            .With("EnergyPanelController.rowItems", 4).Children("EnergyPanelController.rowItems[]", "Item", "Description", "BuyEnergyButton")
            .Link("ShopManager.pechaniumPanel", typeof(PechaTabController))
            .Holds("PechaTabController/0", typeof(IAPItemRow)).Holds("PechaTabController/1", typeof(IAPItemRow))
            .Holds("PechaTabController/2", typeof(IAPItemRow)).Holds("PechaTabController/3", typeof(IAPItemRow))
            .Children("PechaTabController/0", "Item", "Description", "BuySmallButton").Children("PechaTabController/1", "Item", "Description", "BuyMediumButton")
            .Children("PechaTabController/2", "Item", "Description", "BuyLargeButton").Children("PechaTabController/3", "Item", "Description", "BuyMegaButton")
            .Children("CardPanelController", "Page0", "Page1", "Page2", "RightButton", "LeftButton")
            .With("CardPanelController.cardItems", 9).Children("CardPanelController.cardItems[]", "Pack", "Description", "BuyPackButton")
            .Children("CardOpeningController", "PackImage", "Child1", "Card0", "Card1", "Card2", "CollectButton", "CoinReward", "EnergyReward", "BonusCard")
            .Holds("CardOpeningController/2", typeof(CardOpeningInfo)).Holds("CardOpeningController/3", typeof(CardOpeningInfo)).Holds("CardOpeningController/4", typeof(CardOpeningInfo))
            .With("CardOpeningController.resourceCardInfo", 2)
            .Children("ShopManager.inventoryPanel/0", "Cards", "RightArrow", "LeftArrow").With("ShopManager.inventoryPanel/0/0", 4));
        // These calls split the achievement panel's controls between completePanel and
        // incompletepanel, which are named as they stand.
        SceneManager.Register(Scenes.ACHIEVEMENTS, Screen(typeof(AchievementSceneController)).In("AchievementPanel.completionButton", "completePanel")
            .In("AchievementPanel.amount", "completePanel").In("AchievementPanel.remaining", "incompletepanel").In("AchievementPanel.rewardAmount", "incompletepanel"));
        // The credit scene holds only the drag handler and the back button object.
        SceneManager.Register(Scenes.CREDIT_SCENE, Scene(typeof(DragHandler), typeof(BackButtonController)));
        // allTeams gets 40 entries, the same as the season-end ranking's list.
        SceneManager.Register(Scenes.WORLD_RANK, Screen(typeof(WorldRanking), typeof(NewHud)).With("WorldRanking.allTeams", 40));
        // Child 0 of actionPanel is named playButton here too, so the same tap command starts play
        // from both home screens.
        SceneManager.Register(Scenes.TOURNAMENT_HOME, Scene(typeof(TournamentHome), typeof(BackButtonController)).Children("TournamentHome.actionPanel", "playButton"));
        // Both league end lists give teamPanel 10 entries.
        SceneManager.Register(Scenes.LEAGUE_END, Scene(typeof(LeagueEndController), typeof(BackButtonController)).With("LeagueEndController.teamPanel", 10));
        SceneManager.Register(Scenes.LEAGUE_END_RANK, Scene(typeof(RankPointController), typeof(BackButtonController)).With("RankPointController.teamPanel", 10));
        SceneManager.Register(Scenes.SEASON_END_DEBRIF, Scene(typeof(SeasonEndDebrifController), typeof(BackButtonController)));
        // infoHolder gets 10 entries here, as on the league home screen.
        SceneManager.Register(Scenes.LEAGUE_STANDING, Scene(typeof(LeagueStandingController), typeof(TeamStandingUI), typeof(BackButtonController))
            .With("TeamStandingUI.infoHolder", 10));
        SceneManager.Register(Scenes.LEAGUE_REWARDS, Scene(typeof(LeagueRewardsController), typeof(BackButtonController)));
        SceneManager.Register(Scenes.AFTER_SEASON_CELEBRATION, Scene(typeof(AfterSeasonsCelebrationController), typeof(BackButtonController)));
        SceneManager.Register(Scenes.SEASON_END_CONGRATS, Scene(typeof(SeasonEndCongratesController), typeof(BackButtonController)));
        // This ranking list also gets 40 entries, matching the world rank screen.
        SceneManager.Register(Scenes.SEASON_END_WORLD_RANKING, Scene(typeof(SeasonEndWorldRankingController), typeof(NewHud), typeof(BackButtonController))
            .With("SeasonEndWorldRankingController.allTeams", 40));
        // The season-end objective list gets 3 entries, the same length as the other two objective
        // screens.
        SceneManager.Register(Scenes.BOARD_OBJECTIVE_SE, Scene(typeof(ObjectiveControllerSE), typeof(BackButtonController)).With("ObjectiveControllerSE.objectiveList", 3));
    }
}
