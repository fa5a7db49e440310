/*
 * Shared plain data types and enums for the match, minigame, fielding, shop, card, audio and
 * notification code. Every struct here holds only public fields. A default instance therefore has
 * zeros, false, null references and enum fields at value 0. Structs are copied on assignment, but
 * their List, array, Sprite and Transform fields still point at one shared object after a copy.
 * The types marked [System.Serializable] can be stored by Unity's serializer and edited in the
 * Inspector where a field of that type is exposed.
 */
using UnityEngine;
using System.Collections.Generic;

#region Match

/// <summary>
/// Identifies a match by league id and match number plus both team names; MatchEndData repeats
/// these four fields first.
/// </summary>
public struct MatchStartData
{
    public string leagueId;
    public int matchNumber;
    public string playerTeam;
    public string opponentTeam;
}

/// <summary>
/// Adds play-mode counters and currency figures after the same four identifying fields
/// MatchStartData holds.
/// </summary>
public struct MatchEndData
{
    public string leagueId;
    public int matchNumber;
    public string playerTeam;
    public string opponentTeam;
    public int timesAutoPlay;
    public int timesManualPlay;
    public int earned;
    public int accBalance;
}

#endregion

#region Facilities

/// <summary>
/// currencyId defaults to Grind, CurrencyId's 0 member, when left unset.
/// </summary>
public struct FacilityUpgradeInfo
{
    public int facilityLevel; // nth level
    public CurrencyId currencyId; // Premium or Grind
    public int amountSpent; // account balance dec 
    public int accountBalance;
    public string subEvent; // stadium capcity/ eligibility
}
#endregion

#region Shop
/// <summary>
/// Same currency, spend and balance trio as FacilityUpgradeInfo, without the level and sub-event
/// fields.
/// </summary>
public struct ItemBoughtInfo
{
    public string itemName; // coin_100, etc
    public CurrencyId currencyId; // Premium or Grind
    public int amountSpent; // account balance dec
    public int accountBalance;
}
#endregion

#region Minigame

/// <summary>
/// Five line positions whose names parallel five of the seven BallTimingState members; EARLY_MISS
/// and MISS have no line of their own.
/// </summary>
public struct BattingTimingLine
{
    public float timingLateLine;
    public float timingPerfectLine;
    public float timingGoodLine;
    public float timingEarlyLine;
    public float timingTooEarlyLine;
}

/// <summary>
/// One float per meter zone, fast, medium and slow, in the same three zones BowlingMeterSpeed uses.
/// </summary>
public struct BowlingMeterGreenZone
{
    public float fastPercentile;
    public float mediumPercentile;
    public float slowPercentile;
}

public struct BowlingMeterSpeed
{
    public float slowZoneSpeed;
    public float mediumZoneSpeed;
    public float fastZoneSpeed;
}

/// <summary>
/// Returned by BowlingInteractionListener.GetBowlingQualityMeterConfig, pairing each zone's speed
/// with its green-zone value.
/// </summary>
public struct MeterConfig
{
    public BowlingMeterSpeed meterSpeeds;
    public BowlingMeterGreenZone greenZones;
}

/// <summary>
/// Serializable limits with separate pacer and spinner values for length, speed and swing; MAX_LINE
/// has no split, and MIN_BALL_COUNT_TO_CRITICAL is the only int field.
/// </summary>
[System.Serializable]
public struct BowlingAiStruct
{
    public float MAX_LENGTH_PACER;
    public float MAX_LENGTH_SPINNER;
    public float MAX_LINE;
    public float MAX_SPEED_PACER;
    public float MAX_SPEED_SPINNER;
    public float MIN_SPEED_PACER;
    public float MIN_SPEED_SPINNER;
    public float MAX_SWING_PACER;
    public float MIN_SWING_PACER;
    public float MAX_SWING_SPINNER;
    public float MIN_SWING_SPINNER;
    public int MIN_BALL_COUNT_TO_CRITICAL;
    public float CRITICAL_SPEED_BOOST_PERCENTILE;
    public float CRITICAL_SPEED_BOOST;
    public float CRITICAL_YORKER_PERCENTILE;
}

/// <summary>
/// Four MIN and MAX float pairs: fielder running speed, then ground-catch, jump-catch and dive miss
/// values.
/// </summary>
[System.Serializable]
public struct FieldingBalancingStruct
{
    public float MIN_FIELDER_RUNNING_SPEED;
    public float MAX_FIELDER_RUNNING_SPEED;
    public float MIN_GROUND_CATCH_MISS;
    public float MAX_GROUND_CATCH_MISS;
    public float MIN_JUMP_CATCH_MISS;
    public float MAX_JUMP_CATCH_MISS;
    public float MIN_DIVE_MISS;
    public float MAX_DIVE_MISS;
}

/// <summary>
/// Shot power values: a base range, a minimum, boosts per timing band and for ground shots, and int
/// angle deviations for early and too-early timing.
/// </summary>
[System.Serializable]
public struct MinigameBattingPowerStruct
{
    public float BASE_POWER_MIN;
    public float BASE_POWER_MAX;
    public float MINIMUM_SHOT_POWER;
    public float PERFECT_BOOST;
    public float EARLY_BOOST;
    public float TOO_EARLY_BOOST;
    public float GROUND_SHOT_BOOST;
    public int EARLY_ANGLE_DEVIATION;
    public int TOO_EARLY_ANGLE_DEVIATION;
}

/// <summary>
/// Only EARLY_MISS is given a value, so the rest count up from it: TOO_EARLY is 1, EARLY 2, GOOD 3,
/// PERFECT 4, LATE 5 and MISS 6. Inserting a member shifts every later value, which changes any
/// integer stored or compared against these.
/// </summary>
public enum BallTimingState
{
    EARLY_MISS = 0,
    TOO_EARLY,
    EARLY,
    GOOD,
    PERFECT,
    LATE,
    MISS
}

/// <summary>
/// Innings totals, bowler figures, both batsmen's figures, the target and a timing modifier; unset
/// names are null and unset counts 0.
/// </summary>
public struct InitialPhaseInput
{
    public int runOfInnings;
    public int wicketsGone;

    public int ballsPlayed; // team balls - 1
    public int bowlerRunGiven;
    public int bowlerWicketTaken;
    public int bowlerBallDelivered;

    public int strikerRuns;
    public int strikerBallPlayed;

    public int target;

    public string bowlerName;
    public SpecialBallData specialBallData;
    public string strikerName;
    public string nonstrikerName;
    public int nonstrikerRuns;
    public int nonstrikerBallsPlayed;

    public int timingModifier;
}

/// <summary>
/// Both arrow scales are Vector3, so a default instance has zero-sized arrows until the scales are
/// set.
/// </summary>
public struct InteractionPhaseInput
{
    public float batsmanMoveRange;
    public float batsmanMoveRangeOriginal;
    public Vector3 arrowMaxScale;
    public Vector3 arrowDefaultScale;
    public float arrowScalingSpeed;
    public float groundShotZone;
}

/// <summary>
/// Passed to PhaseOne.StartPhaseOne; isAI defaults to false.
/// </summary>
public struct BallDecisionPhaseInput
{
    public bool isAI;
    public Minigame.Bowler bowler;
    public Minigame.Batsman strikerBatsman;
}

/// <summary>
/// Passed to BattingMinigame.BallDecisionDone. It carries the no-ball flag beside the BallData,
/// mirroring IBowlingInteraction, which exposes isNoBall and GetInteractionResult separately.
/// </summary>
public struct BallDecisionPhaseOutput
{
    public Minigame.BallData ballData;
    public bool isNoBall;
}

/// <summary>
/// playerList is a reference, so every copy of this struct shares the same list.
/// </summary>
public struct NextPlayerData
{
    public int energyCost;
    public bool isBattingSelection;
    public bool isManualSelectionActive;
    public string selectionTitle;
    public List<UIPlayer> playerList;
    public UIPlayer selectedPlayer;
}

public struct NextPlayerResult
{
    public int playerId;
    public bool isAutoSim;
}

/// <summary>
/// Taken by MatchSim.BattingMinigameCompleted and BattingMinigame.NotifyInvoker.
/// </summary>
public struct BallResult
{
    /// <summary>
    /// Defaults to false, so a zeroed BallResult reads as a non-legal delivery with 0 runs and no
    /// wicket, not as a legal dot ball.
    /// </summary>
    public bool isLegalDelivery;
    public bool isWide;
    public int run;
    public bool isWicket;
    public bool isRunOut;
    public bool isNonstrikerOut;
}

public struct BallStatus
{
    public Minigame.Batsman striker;
    public Minigame.Batsman nonStriker;
    public Bowler bowler;
    public bool isStrikerPreceeding;
    // Balloutcomes ["W", "0", ..., "6", "wd", "nb", "Wrn"]
    public string[] ballOutcome;
}

/// <summary>
/// A default instance reports the striker at distance 0.
/// </summary>
public struct NearestBatsman
{
    public float distanceFromStamp;
    public bool isNonstriker;
}

/// <summary>
/// Everything a ball-end display needs: innings info, the last outcome, both batsmen and the bowler
/// with performance strings, and the delivery type.
/// </summary>
public struct BallEndData
{
    public Minigame.InningsInfo inningsInfo;
    /// <summary>
    /// An int outcome, unlike the string codes held in BallStatus.ballOutcome.
    /// </summary>
    public int lastBallOutcome;
    public bool isWicket;
    public bool isNonstrikerOut;
    public string player1Name;
    public string player1Performance;
    public string player2Name;
    public string player2Performance;
    public bool isPlayer1Striker;
    public string bowlerName;
    public string bowlerPerformance;
    public bool isDuck;
    /// <summary>
    /// Defaults to LEGAL, DeliveryType's 0 member, when not set.
    /// </summary>
    public DeliveryType deliveryType;
    public bool updateNamesOnly;
}

#endregion

/// <summary>
/// LEGAL is 0, WIDE 1 and NO 2.
/// </summary>
public enum DeliveryType { LEGAL, WIDE, NO }

/// <summary>
/// Bundles a scorecard with the target and a float required run rate.
/// </summary>
public struct InningsBreakInfo
{
    public ScoreCardInfo scoreCardInfo;
    public int target;
    public float requiredRunRate;
}

/// <summary>
/// Holds the batting team's name beside the home and away names, with separate flags for home-team
/// batting and player batting.
/// </summary>
public struct InningsStartInfo
{
    public string teamName;
    public string homeTeamName;
    public string awayTeamName;
    public Sprite countryFlag;
    public bool isFirstInnings;
    public int target;
    public float requiredRunRate;
    public bool isHomeTeamBatting;
    public bool isPlayerBatting;
}
#region Fielding
//Interactions
public struct FieldingRange
{
    public float minAngle;
    public float maxAngle;
}

/// <summary>
/// Declared internal, so only code in the same assembly can use it; pairs a 2D position with its
/// angle from the batsman.
/// </summary>
internal struct FielderLocation
{
    public Vector2 fielderPosition;
    public float angleFromBatsman;
}

/// <summary>
/// SILVER is 0 and GOLD 1, so a default BonusItemProbability names a SILVER card.
/// </summary>
public enum BonusCard
{
    SILVER,
    GOLD,
}

/// <summary>
/// Serializable int weight and reward for one bonus card; probabilityValue holds whole numbers
/// only.
/// </summary>
[System.Serializable]
public struct BonusItemProbability
{
    public int probabilityValue;
    public int reward;
    public BonusCard bonusCard;
}

/// <summary>
/// Holds its BonusItemProbability by value, so changing this copy leaves the source entry
/// untouched.
/// </summary>
public struct BonusCardTemp
{
    public BonusItemProbability bonusCardInfo;
    public bool isSelected;
}

/// <summary>
/// Serializable per-team entry keyed by teamId, holding int ids for the captain and the wk.
/// </summary>
[System.Serializable]
public struct CaptainWkConfig
{
    public int teamId;
    public int prefferedCaptain;
    public int prefferedWk;
}

/// <summary>
/// amount is a string, so any number formatting happens before it is stored.
/// </summary>
public struct CongratsPanelData
{
    public string amount;
    public Sprite buySprite;
}

/// <summary>
/// One sell earning and one bought counter for each of C, B, A and S.
/// </summary>
[System.Serializable]
public struct BuySellInfo
{
    public int sellEarning;
    public int playerBaughtC;
    public int playerBaughtB;
    public int playerBaughtA;
    public int playerBaughtS;
}

#endregion

#region Custom FieldSetup Scene Structures

/// <summary>
/// Scripted setup values; every flag defaults to false and startFrameRate to 0.
/// </summary>
public struct Phase1Config
{
    public int startFrameRate;
    public bool loftButtonActive;
    public bool middleStampBall;
    public bool willAnimHelpButton;
}

/// <summary>
/// Both flags default to false, so forceBoundary is off unless set.
/// </summary>
public struct Phase2Config
{
    public bool clickEnabled;
    public bool forceBoundary;
}

/// <summary>
/// rbwUIEnabled and forceMissField both default to false.
/// </summary>
public struct Phase3Config
{
    public bool rbwUIEnabled;
    public bool forceMissField;
}
#endregion

/// <summary>
/// targetTransform is a reference and null in a default instance, while focusOffset and
/// posDirection are Vector3 values that default to zero.
/// </summary>
public struct ChangeFOVConfig
{
    public float desiredFOV;
    public float changeSpeed;

    public Transform targetTransform;
    public Vector3 focusOffset;
    public Vector3 posDirection;
}

/// <summary>
/// Five totals, each matching one ILeaderboardController method and one leaderboard_ constant in
/// GPGSIds.
/// </summary>
public struct Leaderboard
{
    public int matchesPlayed;
    public int matchesWon;
    public int runsScored;
    public int wicketsTaken;
    public int coinsEarned;
}

/// <summary>
/// Achieved power, shot angle and altitude of a shot, all floats.
/// </summary>
public struct MinigameShotData
{
    public float achievedPower;
    public float achievedShotAngle;
    public float achievedAltitude;
}

[System.Serializable]
public struct LoadingInfo
{
    public string heading;
    public string subHeading;
    public string description;
    public Sprite infoImage;
}

/// <summary>
/// quantity and price are floats, whereas ConfirmData carries quantity and cost as strings.
/// </summary>
[System.Serializable]
public struct ItemData
{
    public string name;
    public Sprite icon;
    public float quantity;
    public float price;
    public bool isCoin;
    public string description;
}

/// <summary>
/// The three reward lists are references, null in an instance created in code until assigned.
/// </summary>
[System.Serializable]
public struct GameCardItem
{
    public string name;
    public ItemData cardItemData;
    public List<ResourceItemProbability> energyItemData;
    public List<ResourceItemProbability> coinItemData;
    public List<BonusItemProbability> bonusItemData;
}

/// <summary>
/// Input to IFieldSetup.GetFieldSetup; shotAngles is a single int.
/// </summary>
public struct FieldSetupInput
{
    public bool isPowerPlay;
    public bool isAggressive;
    public int shotAngles;
    public bool isPacer;
}

/// <summary>
/// Returned by IFieldSetup.GetFieldSetup; both arrays are references shared by every copy of the
/// struct.
/// </summary>
public struct FieldSetupOutput
{
    public Vector2[] fielderPositions;
    public Vector2[] gapRegions;
}

// common stuffs
public struct MinigameInput
{
    /// <summary>
    /// BattingMinigame.StartMinigame takes this struct as its p1Input.
    /// </summary>
    public Sprite countrySprite;
    public string teamName;

    public Minigame.Batsman striker;
    public Minigame.Batsman nonStriker;
    public Minigame.Bowler bowler;

    public Minigame.InningsInfo inningsInfo;
    public bool isBattingMinigame;
}

/// <summary>
/// Two independent flags; both default to false.
/// </summary>
public struct ConfigSquadPanel
{
    public bool operateBoth;
    public bool showBothPanel;
}

#region Currency

/// <summary>
/// Explicit values fix COIN at 0, PECHANIUM at 1 and ENERGY at 2, so reordering the members leaves
/// each integer unchanged.
/// </summary>
public enum Currency
{
    COIN = 0,
    PECHANIUM = 1,
    ENERGY = 2
}

/// <summary>
/// Grind is 0 and Premium 1, so an unset CurrencyId is Grind.
/// </summary>
public enum CurrencyId
{
    Grind,
    Premium
}

#endregion

#region PlayerData
public struct DummyCardInfo {

public string name;
public string description;
}

/// <summary>
/// Carries the Currency enum and its sprite side by side; quantity and cost are already strings.
/// </summary>
public struct ConfirmData
{
    public Sprite dataSprite;
    public string itemQuantity;
    public string itemCost;
    public Sprite itemCurrency;
    public Currency currency;
    public string itemName;
}

/// <summary>
/// MALE is 0, so a default Gender, including IProfile.Gender's type default, is MALE.
/// </summary>
public enum Gender
{
    MALE,
    FEMALE
}
#endregion

#region FieldSetup

/// <summary>
/// Three POWERPLAY members take values 0 to 2, and the seven REGULAR members take 3 to 9.
/// </summary>
public enum FieldSetupType
{
    POWERPLAY_ONE,
    POWERPLAY_TWO,
    POWERPLAY_THREE,
    REGULAR_ONE,
    REGULAR_TWO,
    REGULAR_THREE,
    REGULAR_FOUR,
    REGULAR_FIVE,
    REGULAR_SIX,
    REGULAR_SEVEN,
}
#endregion

#region Cards

/// <summary>
/// Five members numbered 0 to 4 in declaration order.
/// </summary>
public enum CardType
{
    TEAM_CARD_BOWLING,
    TEAM_CARD_BATTING,
    BOWLING_CARD,
    BATTING_CARD,
    CURRENCY_CARD
}

/// <summary>
/// Four kinds in Bronze, Silver, Gold order, so value / 3 gives the kind and value % 3 the tier:
/// BulletTimeGold is 5, 5 / 3 = 1 (BulletTime) and 5 % 3 = 2 (Gold).
/// </summary>
public enum CardName
{
    ShotStrengthBronze,
    ShotStrengthSilver,
    ShotStrengthGold,
    BulletTimeBronze,
    BulletTimeSilver,
    BulletTimeGold,
    TeamBoosterBronze,
    TeamBoosterSilver,
    TeamBoosterGold,
    CoinBoosterBronze,
    CoinBoosterSilver,
    CoinBoosterGold
}
#endregion

#region PR
/// <summary>
/// Serializable per-country name pools, teams, flag and player configuration; each List is a
/// reference shared by copies.
/// </summary>
[System.Serializable]
public struct CountryInfos
{
    public string countryName;
    public List<string> cities;
    public List<TeamInfo> teams;
    public List<string> firstNames;
    public List<string> secondNames;
    public Sprite countryFlag;
    public List<string> defaultPlayer;
    public List<PlayerConfig> playerConfiguration;
}
#endregion

/// <summary>
/// Argument type of IAudioController.PlayClubHouseSounds.
/// </summary>
public enum ClubHouseSounds
{
    PlayerSwap,
    playerBuy,
    PlayerSell,
    NegotiateSuccess,
    NegotiateFailure
}

/// <summary>
/// Argument type of IAudioController.PlayHomeScreenSounds.
/// </summary>
public enum HomeScreenSounds
{
    DailyQuest,
    DailyQuestComplete,
    FacilityAppear,
    UpgradeComplete,
    FacebookNotification,
}

/// <summary>
/// Values follow declaration order, from CROWD at 0 to INNINGS_END at 39, so adding a member
/// mid-list renumbers every later one.
/// </summary>
public enum MinigameSounds
{
    CROWD, CROWD2, CELEBRATION, PLAYEROUT, INNINGS_BREAK, HIT1, HIT2, HIT_PERFECT, RUN_COUNTER, FOUR_EFFECT, SIX_EFFECT,
    OUT_EFFECT, RUNS, GOOD_SHOT, BOUNDARY, OUT_CROWD, EXPLOSION, DELIVERY, WHOOSH, BOWLED_OUT, CATCH_OUT, CATCH_MISS,
    AWW, SUPERBALL1, SUPERBALL2, SUPERBALL3, SUPERSHOT, BALL1, BALL2, BALL3, FOOTSTEP, BATSMANFOOTSTEP, BATSMANPAD, LBWAPPEAL,
    HEARTBIT, SIMDUCK, SIMSIX, SIMFOUR, SIMOUT, INNINGS_END


}

/// <summary>
/// Argument type of IAudioController.PlayCommonSound.
/// </summary>
public enum CommonSounds
{
    SceneTransition,
    BackButton,
    ButtonTap,
    PlayMatch,
    Purchase,
    Scroll,
    Instant,
    Notification,
    EnergyRefill,
    CoinsAdded,
    CoinsSubstracted,
    TournamentWin,
    MatchWon,
    MatchLoss,
    CoinToss,
    VsSound,
    Whoosh,
    ChestOpen
}

/// <summary>
/// Argument type of IAudioController.PlayMerchandiseSounds.
/// </summary>
public enum MerchandiseSounds
{
    CollectResource,
    Boosting,
    BoostingSuccess,
    BoostingFailure,
    RouletteSelection,
    RoulettePrize,
}

/// <summary>
/// Argument type of IAudioController.PlayPRSounds.
/// </summary>
public enum PRSounds
{
    PRTap, PREndResult, PRRing, PRWheelSpin, CardShine, ElectricField
}

/// <summary>
/// Starts at 1, so no member has value 0 and an unset field of this type holds an unnamed 0.
/// </summary>
public enum IronSourceBannerPosition
{
    TOP = 1,
    BOTTOM = 2
}


/// <summary>
/// Numbered 1 to 3 with no 0 member, so an unset value matches none of them.
/// </summary>
public enum IronSourceBannerSize
{
    BANNER = 1,
    LARGE_BANNER = 2,
    RECTANGLE_BANNER = 3
}
/// <summary>
/// String constants: five leaderboard_ ids, one per Leaderboard field, and the rest achievement_
/// ids. IPlayServices.UnlockAchievement and OpenLeaderBoard take string ids of this kind.
/// </summary>
public static class GPGSIds
{
    public const string achievement_to_the_moon_and_back = "ACHIEVEMENT_TO_THE_MOON_AND_BACK_ID";
    public const string achievement_piling_it_up = "ACHIEVEMENT_PILING_IT_UP_ID";
    public const string achievement_architect = "ACHIEVEMENT_ARCHITECT_ID";
    public const string achievement_run_player_run = "ACHIEVEMENT_RUN_PLAYER_RUN_ID";
    public const string achievement_two_man_army = "ACHIEVEMENT_TWO_MAN_ARMY_ID";
    public const string achievement_sprinter = "ACHIEVEMENT_SPRINTER_ID";
    public const string achievement_master_blaster = "ACHIEVEMENT_MASTER_BLASTER_ID";
    public const string achievement_legend = "ACHIEVEMENT_LEGEND_ID";
    public const string achievement_no_need_to_run = "ACHIEVEMENT_NO_NEED_TO_RUN_ID";
    public const string achievement_skilled = "ACHIEVEMENT_SKILLED_ID";
    public const string achievement_gotta_catch_em_all = "ACHIEVEMENT_GOTTA_CATCH_EM_ALL_ID";
    public const string achievement_triple_kill = "ACHIEVEMENT_TRIPLE_KILL_ID";
    public const string achievement_i_got_this = "ACHIEVEMENT_I_GOT_THIS_ID";
    public const string achievement_do_you_even_lift = "ACHIEVEMENT_DO_YOU_EVEN_LIFT_ID";
    public const string leaderboard_matches_won = "LEADERBOARD_MATCHES_WON_ID";
    public const string achievement_flawless_victory = "ACHIEVEMENT_FLAWLESS_VICTORY_ID";
    public const string achievement_up_up_and_away = "ACHIEVEMENT_UP_UP_AND_AWAY_ID";
    public const string achievement_usain_who = "ACHIEVEMENT_USAIN_WHO_ID";
    public const string achievement_almost_there = "ACHIEVEMENT_ALMOST_THERE_ID";
    public const string achievement_tycoon = "ACHIEVEMENT_TYCOON_ID";
    public const string achievement_keep_em_coming = "ACHIEVEMENT_KEEP_EM_COMING_ID";
    public const string achievement_pro = "ACHIEVEMENT_PRO_ID";
    public const string achievement_trailblazer = "ACHIEVEMENT_TRAILBLAZER_ID";
    public const string achievement_broke_no_more = "ACHIEVEMENT_BROKE_NO_MORE_ID";
    public const string achievement_elite_squad = "ACHIEVEMENT_ELITE_SQUAD_ID";
    public const string leaderboard_runs_scored = "LEADERBOARD_RUNS_SCORED_ID";
    public const string leaderboard_wickets_taken = "LEADERBOARD_WICKETS_TAKEN_ID";
    public const string achievement_let_it_go = "ACHIEVEMENT_LET_IT_GO_ID";
    public const string achievement_hotshot = "ACHIEVEMENT_HOTSHOT_ID";
    public const string achievement_full_house = "ACHIEVEMENT_FULL_HOUSE_ID";
    public const string leaderboard_coins_earned = "LEADERBOARD_COINS_EARNED_ID";
    public const string achievement_roadrunner = "ACHIEVEMENT_ROADRUNNER_ID";
    public const string achievement_world_class = "ACHIEVEMENT_WORLD_CLASS_ID";
    public const string achievement_legendary1 = "ACHIEVEMENT_LEGENDARY1_ID";
    public const string achievement_legendary2 = "ACHIEVEMENT_LEGENDARY2_ID";
    public const string achievement_cant_touch_this = "ACHIEVEMENT_CANT_TOUCH_THIS_ID";
    public const string achievement_family_grows = "ACHIEVEMENT_FAMILY_GROWS_ID";
    public const string achievement_perfection = "ACHIEVEMENT_PERFECTION_ID";
    public const string achievement_what_gravity = "ACHIEVEMENT_WHAT_GRAVITY_ID";
    public const string achievement_revered = "ACHIEVEMENT_REVERED_ID";
    public const string achievement_cannon_power = "ACHIEVEMENT_CANNON_POWER_ID";
    public const string achievement_getting_there = "ACHIEVEMENT_GETTING_THERE_ID";
    public const string achievement_cutting_edge = "ACHIEVEMENT_CUTTING_EDGE_ID";
    public const string achievement_oligarch = "ACHIEVEMENT_OLIGARCH_ID";
    public const string achievement_treasure_hunter = "ACHIEVEMENT_TREASURE_HUNTER_ID";
    public const string achievement_baby_steps = "ACHIEVEMENT_BABY_STEPS_ID";
    public const string achievement_air_time = "ACHIEVEMENT_AIR_TIME_ID";
    public const string achievement_too_easy = "ACHIEVEMENT_TOO_EASY_ID";
    public const string achievement_4_stroke_power = "ACHIEVEMENT_4_STROKE_POWER_ID";
    public const string achievement_who_let_the_balls_out = "ACHIEVEMENT_WHO_LET_THE_BALLS_OUT_ID";
    public const string achievement_solid = "ACHIEVEMENT_SOLID_ID";
    public const string achievement_through_the_gap = "ACHIEVEMENT_THROUGH_THE_GAP_ID";
    public const string achievement_its_something = "ACHIEVEMENT_ITS_SOMETHING_ID";
    public const string leaderboard_matches_played = "LEADERBOARD_MATCHES_PLAYED_ID";
    public const string achievement_historical = "ACHIEVEMENT_HISTORICAL_ID";
    public const string achievement_marathon = "ACHIEVEMENT_MARATHON_ID";
}

/// <summary>
/// START is 0, so a default TimeState is START.
/// </summary>
public enum TimeState
{
    START,
    RESTART,
    ENDED
}

/// <summary>
/// Runs, wickets and balls for both sides plus win; no field records a tie, so win false covers
/// every non-win result.
/// </summary>
public struct MatchEnd
{
    public bool win;

    public int playerRun;
    public int playerWicket;
    public int playerBall;

    public int opponentRun;
    public int opponentWicket;
    public int opponentBall;
}

#region Local Push Notifications

/// <summary>
/// Members count from 0 in declaration order.
/// </summary>
public enum LocalPushFacility
{
    HOURLYBONUS,
    FACILITYUPGRADE,
    TRAININGCOMPLETE
}


/// <summary>
/// Members count from 0 in declaration order.
/// </summary>
public enum LocalPushFacilityName
{
    STADIUM,
    CLUBHOUSE,
    TRAINING,
    PR
}

#endregion
