/*
 * Static helpers that turn game events into PluginsManager.SendAnalyticsEvent calls. Most build a
 * semicolon-separated detail string padded with empty fields. Economy events add three more
 * arguments: a currency code (mostly "1", or "3" for premium), an amount and an account balance,
 * with a trailing Source or Sink marker in the detail. MatchStartData stores the team names that
 * InMatchData reads later. Match, day and level indices arrive zero-based and are reported plus
 * one.
 */
using UnityEngine;
using RGPlugins;
public class RGAnalyticsController
{
    /// <summary>
    /// These labels are the literal event and sub-event texts that get sent, so changing any value
    /// changes the reported data.
    /// </summary>
    static string FirstLaunch = "firstLaunch";
    static string GameLaunch = "gameLaunch";
    static string Tap_to_Select = "Tap_to_Select";
    static string tap_after_launch = "Tap_To_Continue";
    static string Info_Tap = "Tap_To_ok";
    static string Main_Menu = "TitleScene";
    static string Main_Menu_feedBack = "Feedback";
    static string Main_Menu_NewGame = "New_Game";
    static string Main_Menu_Continue = "Continue";
    static string Feedback = "FeedBack";
    static string Feedback_Close = "Close";
    static string Feedback_Send = "Send";

    static string Skip_Tutorial = "Skip";
    static string Skip_Tutorial_cancel = "Cancel";

    static string FTUE = "FTUE";
    static string FTUE_welcome = "FTUE_Welcome";
    static string FTUE_End = "FTUE_Complete";
    static string FTUE_skip = "Skip";
    static string FTUE_intro = "Intro_";
    
    static string Game_Select_newGame = "New_Game";
    static string FTUE_Info = "Info_";
    static string Game_Select_continue = "Continue";

    static string Player_Info = " Player_Name";

    static string Player_creation = "player_Info";

    static string Daily_reward = "Daily_Rewards";
    static string Entered = "Enter";
    static string HomeScene = "Home_scene";
    static string HUDMenu = "HUD_Menu";
    static string PlayGames = "Game_Play";

    static string MatchEndingData = "PVE_MatchEnd";
    static string MatchStartingData = "matchStart";

    static string FB = "FB_";

    /// <summary>
    /// Lookup tables from tutorial step number to label, filled lazily by GetIntroParam1.
    /// </summary>
    static string[] infosParam;
    static string[] introsParam;

    /// <summary>
    /// Set by MatchStartData and read by InMatchData. They stay null until a match start is
    /// reported, and null concatenates as empty text.
    /// </summary>
    public static string playerTeam;
    public static string opponentTeam;

    void Start()
    {

    }

    public static void GameLaunched() {
        RGPlugins.PluginsManager.SendAnalyticsEvent(GameLaunch, GameLaunch);
    }
    public static void FirstLaunched() {
        RGPlugins.PluginsManager.SendAnalyticsEvent(FirstLaunch, FirstLaunch);
    }

    public static void TournamentStarted() {
        RGPlugins.PluginsManager.SendAnalyticsEvent("Tournament", "started");
    }
    public static void ReachedSeasonEnd() {
        RGPlugins.PluginsManager.SendAnalyticsEvent("SeasonEnd", "reached");
    }

    public static void EulaOrTermsPressed(string subEvent) {
        RGPlugins.PluginsManager.SendAnalyticsEvent(Tap_to_Select, subEvent);
    }
    public static void EulaContinuePressed() {
        RGPlugins.PluginsManager.SendAnalyticsEvent(tap_after_launch, tap_after_launch);
    }
    public static void EulaOKPressed() {
        RGPlugins.PluginsManager.SendAnalyticsEvent(Info_Tap, Info_Tap);
    }
    /// <summary>
    /// detail defaults to a single space. For example, sending with detail "great" yields
    /// "Send;great;;;;;;;", while closing sends only Close.
    /// </summary>
    public static void FeedBackPressed(bool send, string detail = " ") {
        if (send)
        {
            RGPlugins.PluginsManager.SendAnalyticsEvent(Feedback, Feedback_Send + ";" + detail + ";;;;;;;");
        }
        else {
            RGPlugins.PluginsManager.SendAnalyticsEvent(Feedback, Feedback_Close);
        }
    }
    public static void ContinuePressed() {
        RGPlugins.PluginsManager.SendAnalyticsEvent("Game_Select" , Main_Menu_Continue);
    }
    /// <summary>
    /// Always sends Game_Select New_Game first, then one Skip_tutorial event whose value is Skip or
    /// Cancel.
    /// </summary>
    public static void NewGamePressed(bool skip) {
        RGPlugins.PluginsManager.SendAnalyticsEvent("Game_Select", Main_Menu_NewGame);
        if (skip)
        {
            RGPlugins.PluginsManager.SendAnalyticsEvent("Skip_tutorial", Skip_Tutorial);
        }
        else {
            RGPlugins.PluginsManager.SendAnalyticsEvent("Skip_tutorial", Skip_Tutorial_cancel);
        }
    }
    public static void FTUEWelcome() {
        RGPlugins.PluginsManager.SendAnalyticsEvent(FTUE , FTUE_welcome+ ";Continue;;;;;;;;;");
    }
    public static void FTUEEnd()
    {
        RGPlugins.PluginsManager.SendAnalyticsEvent(FTUE, FTUE_End);
    }
    public static void FTUESkip()
    {
        RGPlugins.PluginsManager.SendAnalyticsEvent(FTUE , FTUE_welcome+";Skip;;;;;;;;;");
    }
    /// <summary>
    /// Builds each step-label array only when it is still null, so repeated calls reuse the first
    /// tables. Index 0 of both arrays and index 7 of infosParam hold an empty label.
    /// </summary>
    public static void GetIntroParam1()
    {
        if (infosParam == null)
        {
            infosParam = new string[12];

            infosParam[0] = string.Empty;
            infosParam[1] = "Timing_Meter";
            infosParam[2] = "Super_Shot_Meter";
            infosParam[3] = "Tap_Super_Shot";
            infosParam[4] = "3Shots_End";
            infosParam[5] = "How_To_Bowl";
            infosParam[6] = "Super_Ball_Meter";
            infosParam[7] = string.Empty;
            infosParam[8] = "Tap_Super_Ball";
            infosParam[9] = "3BowlDeleveries";
            infosParam[10] = "Tutorial_Complete";
            infosParam[11] = "Home_Screen";
        }

        if (introsParam == null)
        {
            introsParam = new string[7];

            introsParam[0] = string.Empty;
            introsParam[1] = "Tap_Or_Swipe";
            introsParam[2] = "Green_Zone_Shot";
            introsParam[3] = "Don’t_Miss";
            introsParam[4] = "Don’t_Miss";
            introsParam[5] = "Select_Ball_Length";
            introsParam[6] = "Ball_Line_On_Pitch";

        }
    }
    /// <summary>
    /// Valid counts are 0 to 6; for example, count 2 sends "Intro_2;Green_Zone_Shot;;;;;;;;;". An
    /// index out of range throws, and the catch resends with the empty label at index 0, so count 9
    /// sends "Intro_9;;;;;;;;;;".
    /// </summary>
    public static void FTUEcount(int count)
    {
        GetIntroParam1();
        try
        {
            RGPlugins.PluginsManager.SendAnalyticsEvent(FTUE , FTUE_intro + count.ToString() + ";" + introsParam[count] + ";;;;;;;;;");
        }
        catch (System.Exception)
        {
            RGPlugins.PluginsManager.SendAnalyticsEvent(FTUE, FTUE_intro + count.ToString() + ";" + introsParam[0] + ";;;;;;;;;");
        }
    }
    /// <summary>
    /// There is no fallback here: count must be 0 to 11, or the index throws to the caller.
    /// </summary>
    public static void FTUEInfoCount(int count)
    {
        GetIntroParam1();
        RGPlugins.PluginsManager.SendAnalyticsEvent(FTUE, FTUE_Info + count.ToString() + ";" + infosParam[count] + ";;;;;;;;;");
    }

    public static void PlayerCreation(string name, string countryName, string color)
    {
        RGPlugins.PluginsManager.SendAnalyticsEvent(Player_creation, name + ";" + countryName + ";" + color);
    }

    /// <summary>
    /// day 0 is reported as day_1, and the currency text is mapped through GetCurrency.
    /// </summary>
    public static void DailyRewardsCollection(int day, string currency, int amount, int accountBalance)
    {
        RGPlugins.PluginsManager.SendAnalyticsEvent(Daily_reward, "Reward_Collect;day_" + (day + 1) + ";;;;;;;;;Source", GetCurrency(currency), amount.ToString(), accountBalance.ToString());
    }
    public static void DailyRewardsCollectionPop() {
        RGPlugins.PluginsManager.SendAnalyticsEvent(Daily_reward, "Reward_Pop");
    }

    public static void EnteredFacility(string FacilityName, string level)
    {
        // The level follows a dot, so level "2" gives "Enter;.2;;;;;;;;;".
        RGPlugins.PluginsManager.SendAnalyticsEvent(FacilityName, Entered + ";." + level + ";;;;;;;;;");
    }

    public static void GuidedMatchs(string events)
    {
        // Guided-match events go under the FTUE_2 event name.
        RGPlugins.PluginsManager.SendAnalyticsEvent(FTUE + "_2" , events);
    }
	public static void GuidedMatchEndData(MatchEndData matchData)
    {
        RGPlugins.PluginsManager.SendAnalyticsEvent(FTUE + "_2", "MatchEnd;;;;;;;;;;Source", "1", matchData.earned.ToString(), matchData.accBalance.ToString());
    }
    public static void MatchEndData(MatchEndData matchData,float simSpeed, int aggression, bool win = false)
    {
        string events = "Match_Simulation";
        // matchNumber + 1 is added as integers before the first string joins, so matchNumber 2
        // yields "3;Enng1;…;Week_3;…" and ends with ";Lose;source" unless win is true.
        string para1 = matchData.matchNumber + 1 + ";Enng1;" + matchData.playerTeam + ";" + matchData.opponentTeam + ";Week_" + (matchData.matchNumber + 1) + ";" + aggression + ";" + simSpeed + ";" + matchData.timesAutoPlay.ToString() + ";" + matchData.timesManualPlay.ToString() + ";" + (win ? "Win" : "Lose") + ";source";
        RGPlugins.PluginsManager.SendAnalyticsEvent(events , para1,"1", matchData.earned.ToString(), matchData.accBalance.ToString());
    }
    /// <summary>
    /// Sends first, then keeps the team names for later InMatchData calls. matchNumber 0 is
    /// reported as 1 and week_1.
    /// </summary>
    public static void MatchStartData(MatchStartData matchdata)
    { 
        RGPlugins.PluginsManager.SendAnalyticsEvent(MatchStartingData,(matchdata.matchNumber + 1) + ";" + matchdata.playerTeam + ";" + matchdata.opponentTeam + ";week_" + (matchdata.matchNumber+1));
        playerTeam = matchdata.playerTeam;
        opponentTeam = matchdata.opponentTeam;
    }

    /// <summary>
    /// Sends two PVE_Match events in order: Play_Start with currency "1", cost and balance, then
    /// Continue with no economy fields.
    /// </summary>
    public static void PreMatchData(MatchStartData matchdata,int accountBalance, int cost)
    {
        RGPlugins.PluginsManager.SendAnalyticsEvent("PVE_Match", "Play_Start;" + matchdata.playerTeam + ";" + matchdata.opponentTeam+";;week_"+ (matchdata.matchNumber+1)+";;;;;;",
            "1", cost.ToString(), accountBalance.ToString());
        RGPlugins.PluginsManager.SendAnalyticsEvent("PVE_Match", "Continue;" + matchdata.playerTeam + ";" + matchdata.opponentTeam + ";;week_" + (matchdata.matchNumber + 1) + ";;;;;;");
    }
    public static void HUDMenus(string events)
    {
        RGPlugins.PluginsManager.SendAnalyticsEvent(HUDMenu, events);
    }
    public static void HUDMenusQuest(string events,int amount, int accBalance)
    {
        RGPlugins.PluginsManager.SendAnalyticsEvent(HUDMenu, events+";;;;;;;;;;source", "1", amount.ToString(),accBalance.ToString());
    }


    public static void Play_Games(string events)
    {
        RGPlugins.PluginsManager.SendAnalyticsEvent(PlayGames, events);
    }
    public static void FBEvents(string events,string events2)
    {
        RGPlugins.PluginsManager.SendAnalyticsEvent(FB + events, events2);
    }
    public static void FBReceievs(string currency,int amount, int accBalance)
    {
        RGPlugins.PluginsManager.SendAnalyticsEvent(FB + "Receive", "Gift_Receive",currency, amount.ToString(), accBalance.ToString());

    }
    /// <summary>
    /// The currency id is turned into text and then into a code by GetCurrency.
    /// </summary>
    public static void FacilityUpgraded(string facilityName, FacilityUpgradeInfo upgradeInfo)
    {
        RGPlugins.PluginsManager.SendAnalyticsEvent(facilityName + "_Upgrade", "Upgrade;" + upgradeInfo.facilityLevel + ";" + upgradeInfo.subEvent + ";;;;;;;;Sink" , GetCurrency(upgradeInfo.currencyId.ToString()), upgradeInfo.amountSpent.ToString(), upgradeInfo.accountBalance.ToString());
    }
    
    /// <summary>
    /// Instant upgrades send currency code "3" with a Sink marker. Other upgrades send an empty
    /// code and no marker.
    /// </summary>
    public static void FacilityUpgradeInstant(string facilityName, string events, int facilityLevel, string currency, string accountBalance, bool isInstant)
    {
        if (isInstant)
        {
            RGPlugins.PluginsManager.SendAnalyticsEvent(facilityName + "_Upgrade", events + ";;;;;;;;;;Sink", "3", currency, accountBalance);
        }
        else {
            RGPlugins.PluginsManager.SendAnalyticsEvent(facilityName + "_Upgrade", events + ";;;;;;;;;;", string.Empty, currency, accountBalance);
        }
    }

    /// <summary>
    /// Reports the teams stored by the latest MatchStartData call.
    /// </summary>
    public static void InMatchData(int matchNumber, string events)
    {
        RGPlugins.PluginsManager.SendAnalyticsEvent("PVE_Match_Start",(matchNumber+ 1) + ";" + events + ";" + playerTeam + ";" + opponentTeam + ";week_" + (matchNumber + 1));
    }

    /// <summary>
    /// level 0 is reported as Level.1, and the remaining time is written into the detail string as
    /// text.
    /// </summary>
    public static void PlayTimeBonusCollect(int level, int collected, string accountBalance, float remaingTime)
    {
        RGPlugins.PluginsManager.SendAnalyticsEvent("PlayTimeBonus", "collect;Level." + (level+1)+";" + remaingTime+";;;;;;;;Source", "1", collected.ToString(), accountBalance);
    }
    /// <summary>
    /// All three training methods build the same detail string with a Batting or Bowling prefix.
    /// The currency code depends on the method: "1" here, "3" for instant, "0" for the ad variant.
    /// </summary>
    public static void PlayerTraining(string playerName, int upgradelevel ,bool isBatting, int trainingCost, int accBalance)
    {
        if (isBatting)
        {
            RGPlugins.PluginsManager.SendAnalyticsEvent("Training_Enter", playerName + ";" + upgradelevel + ";Battingtrain;;;;;;;Sink", "1", trainingCost.ToString(), accBalance.ToString());
        }
        else
        {
            RGPlugins.PluginsManager.SendAnalyticsEvent("Training_Enter", playerName + ";" + upgradelevel + ";Bowlingtrain;;;;;;;Sink", "1", trainingCost.ToString(), accBalance.ToString());
        }
    }
    public static void PlayerTrainingInstant(string playerName, int upgradelevel, bool isBatting, int trainingCost, int accBalance)
    {
        if (isBatting)
        {
            RGPlugins.PluginsManager.SendAnalyticsEvent("Training_Enter", playerName + ";" + upgradelevel + ";Battinginstant;;;;;;;Sink", "3", trainingCost.ToString(), accBalance.ToString());
        }
        else
        {
            RGPlugins.PluginsManager.SendAnalyticsEvent("Training_Enter", playerName + ";" + upgradelevel + ";Bowlinginstant;;;;;;;Sink", "3", trainingCost.ToString(), accBalance.ToString());
        }
    }
    public static void PlayerTrainingWatchAd(string playerName, int upgradelevel, bool isBatting, int trainingCost, int accBalance)
    {
        if (isBatting)
        {
            RGPlugins.PluginsManager.SendAnalyticsEvent("Training_Enter", playerName + ";" + upgradelevel + ";BattingwatchAd;;;;;;;Sink", "0", trainingCost.ToString(), accBalance.ToString());
        }
        else
        {
            RGPlugins.PluginsManager.SendAnalyticsEvent("Training_Enter", playerName + ";" + upgradelevel + ";BowlingwatchAd;;;;;;;Sink", "0", trainingCost.ToString(), accBalance.ToString());
        }
    }

    public static void ClubHouseTabs(string subFacility)
    {
        RGPlugins.PluginsManager.SendAnalyticsEvent("Club_House_Enter", subFacility);
    }
    /// <summary>
    /// Grade "S" is reported with currency code "3"; any other grade, null included, uses "1".
    /// </summary>
    public static void Buyplayer(string grade, int cost, int accountBalance)
    {
        string currency = string.Empty;
        if (grade == "S")
        {
            currency = "3";
        }
        else
        {
            currency = "1";
        }
        RGPlugins.PluginsManager.SendAnalyticsEvent("Club_House_Buy_Player", grade + ";Confirm;;;;;;;;;Sink", currency, cost.ToString(), accountBalance.ToString());
    }
    /// <summary>
    /// negotiated only switches the label between Accept and Negotiated. Note that accountBalance
    /// comes before cost in this signature.
    /// </summary>
    public static void Sellplayer(string playerName,bool negotiated, int accountBalance,int cost)
    {
        if (!negotiated)
        {
            RGPlugins.PluginsManager.SendAnalyticsEvent("Club_House_Sell_Player", "Sell;" + playerName + ";Accept;;;;;;;;Source", "1", cost.ToString(), accountBalance.ToString());
        }
        else
        {
            RGPlugins.PluginsManager.SendAnalyticsEvent("Club_House_Sell_Player", "Sell;" + playerName + ";Negotiated;;;;;;;;Source", "1", cost.ToString(), accountBalance.ToString());
        }
    }

    /// <summary>
    /// The currency id is mapped by GetCurrency, and the sink argument fills the last detail field.
    /// </summary>
    public static void BuyItem(string itemName, string cost, int accountBalance, CurrencyId currencyId,string sink = "sink")
    {
        RGPlugins.PluginsManager.SendAnalyticsEvent("Shop", itemName + ";;Succesful;;;;;;;;"+sink, GetCurrency(currencyId.ToString()), cost, accountBalance.ToString());
    }

    /// <summary>
    /// isSource selects the Source or Sink marker. The currency code defaults to "1" and the
    /// balance to "0".
    /// </summary>
    public static void PublicRelations(string events, string amount, string currencyID = "1",bool isSource = false, string accountBalance = "0") {
        if (isSource)
        {
            RGPlugins.PluginsManager.SendAnalyticsEvent("Public_Relations", events + ";;;;;;;;;;Source", currencyID, amount, accountBalance);
        }
        else
        {
            RGPlugins.PluginsManager.SendAnalyticsEvent("Public_Relations", events + ";;;;;;;;;;Sink", currencyID, amount, accountBalance);
        }
    }

    public static void PublicRelationsTappingGame(float time, int noOfTaps, int earned,int accBalance)
    {
        RGPlugins.PluginsManager.SendAnalyticsEvent("Public_Relations", "Tap_Rewards;" + time + ";" + noOfTaps.ToString() +";;;;;;;;Source" , "1", earned.ToString(), accBalance.ToString());
    }
    public static void CardPurchaseReward(int earned, int accBalance)
    {
        RGPlugins.PluginsManager.SendAnalyticsEvent("Shop", "Card_purchase_Reward;;;;;;;;;;Source", "1", earned.ToString(), accBalance.ToString());
    }

    /// <summary>
    /// Only text equal to CurrencyId.Premium's name maps to "3"; anything else, including null,
    /// maps to "1".
    /// </summary>
    public static string GetCurrency(string currency) {
        if (currency == CurrencyId.Premium.ToString())
        {
            return "3";
        }
        else {
            return "1";
        }
    }
}
