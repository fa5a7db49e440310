/*
 * Static wrapper that turns game actions into Firebase Analytics events, and for many of them also
 * forwards the same data to RGAnalyticsController. Event names, parameter keys and fixed values
 * live in private static strings, so each call site only supplies the data. Several actions log
 * more than one event: a summary event with parameters, plus events whose names embed a value such
 * as a facility level, week or play count. The class holds no state besides these strings.
 */
using Firebase.Analytics;
using UnityEngine;

/// <summary>
/// Shares its name with Firebase.Analytics.FirebaseAnalytics, so every SDK call here is written
/// fully qualified so it does not resolve to this class.
/// </summary>
public class FirebaseAnalytics {
    /// <summary>
    /// Event names passed as the first argument to LogEvent.
    /// </summary>
    private static string EVENT_PLAYER_CREATED = "Create_Player";
    private static string EVENT_MAIN_MENU = "Main_Menu";
    private static string EVENT_FACILITY_UPGRADED = "Upgraded";
    private static string EVENT_ENTRY_STORE = "Store_Entry";
    private static string EVENT_STORE = "Buy_Item";
    private static string EVENT_MATCH_START = "Match_Start";
    private static string EVENT_MATCH_END = "Match_End";
    private static string EVENT_FIRST_MATCH_START = "First_Match_Start";
    private static string EVENT_FIRST_MATCH_END = "First_Match_End";
    private static string EVENT_TUTORIAL_START = "Tutorial_Start";
    private static string EVENT_TUTORIAL_END = "Tutorial_End";
    private static string EVENT_TUTORIAL_SKIPPED = "Tutorial_Skipped";

    /// <summary>
    /// Parameter keys. Some also serve as event names or name prefixes: PARAM_WEEK and the
    /// play-count keys are prefixes, and the Tournament, season, new-game and Entered_ keys are
    /// logged as whole events.
    /// </summary>
    private static string PARAM_PLAYER_NAME = "Player_Name";
    private static string PARAM_TEAM_NAME = "Team_Name";
    private static string PARAM_JERSEY_COLOR = "Jersey_Color";
    private static string PARAM_MENU_BUTTON = "Menu_Button";
    private static string PARAM_FACILITY_NAME = "Facility_Name";
    private static string PARAM_FACILITY_LEVEL = "Facility_Level";
    private static string PARAM_CURRENCY_ID = "Currency_id";
    private static string PARAM_AMOUNT_SPENT = "Amount_Spent";
    private static string PARAM_CURRENCY_VALUE = "Currency_Value";
    private static string PARAM_ACCOUNT_BALANCE = "Account_Balance";
    private static string PARAM_TRANSACTION_TYPE = "Sink_Source";
    private static string PARAM_STORE_BUTTON = "Store_Entry_Type";
    private static string PARAM_ITEM_NAME = "Item_Name";
    private static string PARAM_LEAGUE_ID = "League_Id";
    private static string PARAM_MATCH_NUMBER = "Match_Number";
    private static string PARAM_PLAYER_TEAM = "Player_Team";
    private static string PARAM_OPPONENT_TEAM = "Opponent_Team";
    private static string PARAM_AUTO_COUNT = "Times_Auto_Play";
    private static string PARAM_MANUAL_COUNT = "Times_Manual_Play";
    private static string PARAM_WEEK = "Week_";
    private static string PARAM_TOURNAMENT_STARTED = "Tournament_started";
    private static string PARAM_REACHED_SEASON_END = "Reached_season_end";
    private static string PARAM_START_NEWGAME = "NewGame_started";
    private static string PARAM_NEWGAME_SKIP_TUTORIAL = "NewGame_started_skip_tutorial";
    private static string PARAM_ENTERED_STADIUM = "Entered_stadium";
    private static string PARAM_ENTERED_TRAINING = "Entered_training";
    private static string PARAM_ENTERED_TEAM_MANAGEMENT = "Entered_team_management";
    private static string PARAM_ENTERED_PR = "Entered_pr";
    private static string PARAM_TOTAL_PLAYER_TRAINED = "Total_player_trained";
    private static string PARAM_TOTAL_PLAYER_PURCHED = "Total_player_purched";
    private static string PARAM_CARD_PACK_BOUGHT = "Card_pack_bought";

    /// <summary>
    /// Button event names, plus fixed values for the Sink_Source parameter and the store entry
    /// type.
    /// </summary>
    private static string STAT_BUTTON = "Stat_button";
    private static string SETTINGS_BUTTON = "Settings_button";
    private static string HOURLY_BONUS_BUTTON = "HourlyBonus_collect";
    private static string QUEST_BUTTON = "Quest_button";
    private static string VALUE_SINK = "Sink";
    private static string VALUE_SOURCE = "Source";
    private static string VALUE_COINS = "Coins";
    private static string VALUE_PECHANIUMS = "Pechaniums";
    private static string VALUE_CARDS = "Cards";
    private static string VALUE_ENERGY = "Energy";
    private static string VALUE_INVENTORY = "Inventory";





    //Player Created Event
    public static void PlayerCreated(ProfileCreationData profileData) {
        // Jersey color is sent as its ToString text, since Firebase parameters take only string,
        // long or double values.
        Firebase.Analytics.FirebaseAnalytics.LogEvent(EVENT_PLAYER_CREATED, new Parameter[]
        {
            new Parameter(PARAM_PLAYER_NAME,profileData.playerName),
            new Parameter(PARAM_TEAM_NAME,profileData.teamName),
            new Parameter(PARAM_JERSEY_COLOR,profileData.jerseyColor.ToString())
        });
		// The same three profile values also go to RGAnalyticsController.
		RGAnalyticsController.PlayerCreation(profileData.playerName,profileData.teamName,profileData.jerseyColor.ToString());
	}

	//Functionality events

	//Main Menu Events
	private static void EntryFromHomeScene(string entryScene) {
        // Logs Main_Menu with the scene as its Menu_Button value, then a second event named after
        // the scene, e.g. Entered_Stadium.
        Firebase.Analytics.FirebaseAnalytics.LogEvent(EVENT_MAIN_MENU, PARAM_MENU_BUTTON, entryScene);
        Firebase.Analytics.FirebaseAnalytics.LogEvent("Entered_" + entryScene);
    }
    /// <summary>
    /// For Training at level 3 this logs Upgrade_Training_3, then Upgraded with Facility_Level
    /// "Upgrade_3", Sink_Source "Sink", the currency as text, the amount spent and the balance.
    /// </summary>
    private static void FacilityUpgraded(string facilityName, FacilityUpgradeInfo upgradeInfo) {
        Firebase.Analytics.FirebaseAnalytics.LogEvent("Upgrade_" + facilityName + "_" + upgradeInfo.facilityLevel);
        Firebase.Analytics.FirebaseAnalytics.LogEvent(EVENT_FACILITY_UPGRADED,
        new Parameter[] {
            new Parameter(PARAM_FACILITY_NAME,facilityName),
            new Parameter(PARAM_FACILITY_LEVEL,"Upgrade_" + upgradeInfo.facilityLevel),
            new Parameter(PARAM_TRANSACTION_TYPE,VALUE_SINK),
            new Parameter(PARAM_CURRENCY_ID,upgradeInfo.currencyId.ToString()),
            new Parameter(PARAM_AMOUNT_SPENT,upgradeInfo.amountSpent),
            new Parameter(PARAM_ACCOUNT_BALANCE,upgradeInfo.accountBalance)
        });
    }

    /// <summary>
    /// Each Entry method logs the two main-menu Firebase events through EntryFromHomeScene, then
    /// reports the facility name and level text to RGAnalyticsController.
    /// </summary>
    public static void EntryStadium(string level) {
        EntryFromHomeScene("Stadium");
		RGAnalyticsController.EnteredFacility("Stadium",level);
	}
    public static void EntryPR(string level) {
        EntryFromHomeScene("PR");
		RGAnalyticsController.EnteredFacility("PR",level);
	}
    public static void EntryClubHouse(string level) {
        EntryFromHomeScene("Club_House");
		RGAnalyticsController.EnteredFacility("Club_House",level);
	}
    public static void EntryTraining(string level) {
        EntryFromHomeScene("Training");
		RGAnalyticsController.EnteredFacility("Training",level);
	}
    public static void EntryShop(string level) {
        EntryFromHomeScene("Shop");
		RGAnalyticsController.EnteredFacility("Shop",level);
	}
    public static void EntryDailyQuest(string level) {
        EntryFromHomeScene("Daily_Quest");
		RGAnalyticsController.EnteredFacility("Daily_Quest",level);
	}

    //Upgrade Facilities Events
    public static void StadiumUpgraded(FacilityUpgradeInfo upgradeInfo) {
        // The upgrade methods differ only in the facility name handed to FacilityUpgraded; none of
        // them reports to RGAnalyticsController.
        FacilityUpgraded("Stadium", upgradeInfo);
    }
    public static void PRUpgraded(FacilityUpgradeInfo upgradeInfo) {
        FacilityUpgraded("PR", upgradeInfo);
    }
    public static void ClubHouseUpgraded(FacilityUpgradeInfo upgradeInfo) {
        FacilityUpgraded("Club_House", upgradeInfo);
    }
    public static void MerchandiseUpgraded(FacilityUpgradeInfo upgradeInfo) {
        FacilityUpgraded("Merchandise", upgradeInfo);
    }
    public static void TrainingUpgraded(FacilityUpgradeInfo upgradeInfo) {
        FacilityUpgraded("Training", upgradeInfo);
    }

    //Store Events
    public static void StoreEntryCoins() {
        // The store entry methods each log Store_Entry with Store_Entry_Type set to the tab
        // opened: Coins, Pechaniums, Cards, Energy or Inventory.
        Firebase.Analytics.FirebaseAnalytics.LogEvent(EVENT_ENTRY_STORE, PARAM_STORE_BUTTON, VALUE_COINS);
    }
    public static void StoreEntryPechanium() {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(EVENT_ENTRY_STORE, PARAM_STORE_BUTTON, VALUE_PECHANIUMS);
    }
    public static void StoreEntryCards() {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(EVENT_ENTRY_STORE, PARAM_STORE_BUTTON, VALUE_CARDS);
    }
    public static void StoreEntryEnergy() {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(EVENT_ENTRY_STORE, PARAM_STORE_BUTTON, VALUE_ENERGY);
    }
    public static void StoreEntryInventory() {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(EVENT_ENTRY_STORE, PARAM_STORE_BUTTON, VALUE_INVENTORY);
    }

    public static void ItemBought(ItemBoughtInfo buyInfo, int accountBalance) {
        // The event name embeds item, amount and currency. For example, item X bought for 50 in
        // PECHANIUM gives Buy_Item_X,Spent:50PECHANIUM.
        Firebase.Analytics.FirebaseAnalytics.LogEvent(EVENT_STORE + "_" + buyInfo.itemName + ",Spent:" + buyInfo.amountSpent + buyInfo.currencyId.ToString());
        // The Firebase balance comes from buyInfo.accountBalance, while RGAnalyticsController
        // receives the separate accountBalance argument.
        Firebase.Analytics.FirebaseAnalytics.LogEvent(EVENT_STORE, new Parameter[] {
            new Parameter(PARAM_ITEM_NAME,buyInfo.itemName),
            new Parameter(PARAM_TRANSACTION_TYPE,VALUE_SINK),
            new Parameter(PARAM_CURRENCY_ID,buyInfo.currencyId.ToString()),
            new Parameter(PARAM_AMOUNT_SPENT,buyInfo.amountSpent),
            new Parameter(PARAM_ACCOUNT_BALANCE,buyInfo.accountBalance)
        });
		// The amount goes to RGAnalyticsController as text, with the transaction type written in
		// lowercase as "sink".
		RGAnalyticsController.BuyItem(buyInfo.itemName, buyInfo.amountSpent.ToString(), accountBalance, buyInfo.currencyId, "sink");
	}

	//Match Events
	public static void MatchStarted(MatchStartData matchData) {
        // Logs Week_<matchNumber> first, so the match number is what gets recorded as the week.
        MatchStartedOfWeek(matchData.matchNumber);
        Firebase.Analytics.FirebaseAnalytics.LogEvent(EVENT_MATCH_START,
        new Parameter[] {
            new Parameter(PARAM_LEAGUE_ID,matchData.leagueId),
            new Parameter(PARAM_MATCH_NUMBER,matchData.matchNumber),
            new Parameter(PARAM_PLAYER_TEAM,matchData.playerTeam),
            new Parameter(PARAM_OPPONENT_TEAM,matchData.opponentTeam)
        });
		RGAnalyticsController.MatchStartData(matchData);
	}

    public static void MatchEnded(MatchEndData matchData,float simSpeed,int aggression, bool isWon = false) {
        // Two events with the counts in their names, e.g. Times_Auto_Play_3 and
        // Times_Manual_Play_1, come before the Match_End event, which also carries both counts as
        // parameters.
        Firebase.Analytics.FirebaseAnalytics.LogEvent(PARAM_AUTO_COUNT + "_" + matchData.timesAutoPlay);
        Firebase.Analytics.FirebaseAnalytics.LogEvent(PARAM_MANUAL_COUNT + "_" + matchData.timesManualPlay);
        Firebase.Analytics.FirebaseAnalytics.LogEvent(EVENT_MATCH_END,
        new Parameter[] {
            new Parameter(PARAM_LEAGUE_ID,matchData.leagueId),
            new Parameter(PARAM_MATCH_NUMBER,matchData.matchNumber),
            new Parameter(PARAM_PLAYER_TEAM,matchData.playerTeam),
            new Parameter(PARAM_OPPONENT_TEAM,matchData.opponentTeam),
            new Parameter(PARAM_AUTO_COUNT,matchData.timesAutoPlay),
            new Parameter(PARAM_MANUAL_COUNT,matchData.timesManualPlay)
        });
		// simSpeed, aggression and isWon go only to RGAnalyticsController; Firebase receives none
		// of them.
		RGAnalyticsController.MatchEndData(matchData, simSpeed, aggression, isWon);
	}

    public static void TutorialEventComplete(int eventNumber) {
        // Step 4, for example, is logged as Tutorial_Event_4, and the same number is passed to
        // RGAnalyticsController.FTUEcount.
        string eventName = "Tutorial_Event_" + eventNumber;
        Firebase.Analytics.FirebaseAnalytics.LogEvent(eventName);
        RGAnalyticsController.FTUEcount(eventNumber);
    }

    /// <summary>
    /// The first-match start and end events go to Firebase only.
    /// </summary>
    public static void FirstMatchStart() {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(EVENT_FIRST_MATCH_START);
    }

    public static void FirstMatchEnd() {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(EVENT_FIRST_MATCH_END);
    }

    /// <summary>
    /// Tutorial start, end and skip each pair one Firebase event with a matching
    /// RGAnalyticsController call.
    /// </summary>
    public static void TutorialStarted() {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(EVENT_TUTORIAL_START);
		RGAnalyticsController.FTUEWelcome();
    }
    public static void TutorialEnded() {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(EVENT_TUTORIAL_END);
		RGAnalyticsController.FTUEEnd();
    }

    public static void TutorialSkipped() {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(EVENT_TUTORIAL_SKIPPED);
		RGAnalyticsController.FTUESkip();
    }


    /// <summary>
    /// Logs the parameter-key string itself as the event name; the season-end method below does the
    /// same.
    /// </summary>
    public static void TournamentStarted() {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(PARAM_TOURNAMENT_STARTED);
		RGAnalyticsController.TournamentStarted();
    }
    public static void ReachedSeasonEnd() {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(PARAM_REACHED_SEASON_END);
		RGAnalyticsController.ReachedSeasonEnd();
    }
    /// <summary>
    /// The new-game events go to Firebase only, with no parameters.
    /// </summary>
    public static void StartedNewGame() {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(PARAM_START_NEWGAME);
    }
    public static void StartedNewGameSkippedTutorial() {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(PARAM_NEWGAME_SKIP_TUTORIAL);
    }
    /// <summary>
    /// These Entered methods log one Firebase event and nothing else, unlike the Entry methods,
    /// which also log Main_Menu and call RGAnalyticsController.
    /// </summary>
    public static void EnteredStadium() {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(PARAM_ENTERED_STADIUM);
    }
    public static void EnteredTraining() {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(PARAM_ENTERED_TRAINING);
    }
    public static void EnteredClubHouse() {
        // The club house is logged under the Entered_team_management name.
        Firebase.Analytics.FirebaseAnalytics.LogEvent(PARAM_ENTERED_TEAM_MANAGEMENT);

    }
    public static void EnteredPR() {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(PARAM_ENTERED_PR);
    }


    /// <summary>
    /// The Stat and Settings buttons each log their button event and pass a HUD menu label to
    /// RGAnalyticsController.
    /// </summary>
    public static void StatButtonPressed() {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(STAT_BUTTON);
		RGAnalyticsController.HUDMenus("Statitics");
    }
    public static void SettingsButtonPressed() {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(SETTINGS_BUTTON);
        RGAnalyticsController.HUDMenus("Settings");
    }
    /// <summary>
    /// Firebase records only the press; the level, amount collected, balance (as text) and
    /// remaining time go to RGAnalyticsController.
    /// </summary>
    public static void HourlyCollectionButtonPressed(int level, int collected, int accountBalance, float remainingTime) {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(HOURLY_BONUS_BUTTON);
		RGAnalyticsController.PlayTimeBonusCollect(level, collected, accountBalance.ToString(), remainingTime);
	}

	//Week Events
	public static void MatchStartedOfWeek(int week) {
        // Match number 5, for example, produces the event Week_5.
        Firebase.Analytics.FirebaseAnalytics.LogEvent(PARAM_WEEK + week);
    }
}
