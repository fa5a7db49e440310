/*
 * Runs one guided, tutorial-style two-innings cricket match as a Unity coroutine. It mixes
 * ball-by-ball simulation with batting and bowling minigames and coach prompts. Start wires up the
 * shared managers and launches SimulateMatch, which picks the teams, runs SimulateInnings twice
 * with separate scorecard pairs, then settles the result, records stats and rewards, and moves to
 * the result screen. Within an innings each ball's result comes either from GetBallScore or from
 * the minigame callback BattingMinigameCompleted. UpdateDataAfterBall then writes it to the
 * current scorecards before strike changes, wicket replacements and OverEndRoutine run. The
 * batting team, scorecard, batsman and bowler fields are shared state that DecideFirstInnings and
 * DecideSecondInnings swap between innings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoreData;
using Simulation;
using UnityEngine.UI;
using Facebook.Unity;
using Event = CoreData.Event;

/// <summary>
/// Acts as the match simulator, the owner of the minigame (it receives ball results and
/// stay-or-leave queries) and a back-button subscriber that blocks the back key.
/// </summary>
public class GuidedController : MonoBehaviour, MatchSim, IMatchSimUiUser, IBackButtonSubscriber {

    // data stored by the DataManager

    // reference of the main player
    private GamePlayer gamePlayer;

    // references to the other objects
    private ITeamManager teamManager;
    private IPlayerManager playerManager;

    // configuration of the current match
    private MatchConfig config;

    // teams playing in the current matches
    private ITeam playerTeam; // team of the main player
    private ITeam opponentTeam; // the team apposite to the player team
    private ITeam battingTeam; // current batting team
    private ITeam bowlingTeam; // current bowling team 
    // lineup of the teams
    private List<int> battingLineUp;
    /// <summary>
    /// Per-over bowler ids built from bowlingLineUp at each innings start, 20 entries where the
    /// index is the over number; it is cleared and refilled for every innings.
    /// </summary>
    private List<int> bowlinglineup;

    /// <summary>
    /// Top seven players of the bowling team by bowling rating, used only to build the scorecard
    /// view.
    /// </summary>
    private List<IPlayer> bestBowlers;
    private List<IPlayer> batsmanPlayers;

    // bowling spell of the bowling team, used to build the over by over bowling lineup
    private int[,] bowlingLineUp; 

    // innings scorecards
    private ScoreCard.BattingScoreCard firstInningsBattingScoreCard;
    private ScoreCard.BowlingScoreCard firstInningsBowlingScoreCard;
    private ScoreCard.BattingScoreCard secondInningsBattingScoreCard;
    private ScoreCard.BowlingScoreCard secondInningsBowlingScoreCard;

    // current innings scorecards
    private ScoreCard.BattingScoreCard battingScoreCard;
    private ScoreCard.BowlingScoreCard bowlingScoreCard;

    // info about the current batsman
    private IPlayer strikingBatsman;
    private IPlayer nonStrikingBatsman;
    // bowler
    private IPlayer bowler;

    // flag stating the completion of the first innings
    private bool firstInningsDone;
    // score to chase during second innings
    private int runOfFirstInnings;

    // flag stating the user team is batting
    // in this flags value is saved for future easy use
    // this is updated when there is a inning change
    private bool userTeamBatting;
    private bool userTeamBowling;

    // flags that control the match simulation speed
    // it is a float valued multiplier
    // at slowest, it is 1, at fastest, it is 0.1
    private float simSpeed = 0.2f;

    /// <summary>
    /// True while the simulation view is shown; it gates the delays and pauses that only matter
    /// when the user is watching the simulated match rather than a minigame.
    /// </summary>
    public bool simUIActivated = true;

    private bool isBowlingThisOver; // whether the user team is doing bowling this over

    private IAudioController audioController;
    private IEventManager eventManager;
    private PaintJersey paintJersey;
    private BallResultGenerator resultGenerator;
    private MatchReward matchReward;
    private IAchievementController achievementController;
    private TutorialController tutorialController;

    private GameController controller;


    // cost of manual batsman selection, it will increment by 1 after each selection and reseted for each innings
    private int playingEnergyCost;

    /// <summary>
    /// Set before a minigame starts and cleared by BattingMinigameCompleted; SimulateInnings polls
    /// it to know when the minigame's ball result is ready.
    /// </summary>
    private bool minigameGoingOn = false;
    /// <summary>
    /// Feeds GetBallScore, where 50 is neutral; below 50 lowers strike rate and average, above 50
    /// raises them.
    /// </summary>
    private int aggressionValue = 0;
    private bool autoLineupSelection = false; // manual by default

    private BallResult ballResult;

    /// <summary>
    /// Runs and wickets of the current over while the user bowls it manually; OverEndRoutine adds
    /// them to the player's bowling history and resets them to zero.
    /// </summary>
    private int runGivenLastOver;
    private int wicketTakenLastOver;
    /// <summary>
    /// Index of the over whose end has already been handled, so IsOverDone fires only once per
    /// six-ball mark; it starts at -1 and is set to 0 when each innings starts.
    /// </summary>
    private int bowlingSelectionDoneForOver = -1;

    private int timesAutoPlay = 0;
    private int timesManualPlay = 0;

    private LineupHelper selectionDataGenerator;
    private MatchSimUIDataGenerator uiDataGenerator;

    private BattingMinigame battingMinigame;

    public NewMatchSimUI uiController;
    public GameObject minigameObejct;
    public Camera simCamera;
    public CountryData countryData;

    /// <summary>
    /// Number of batting minigames the user must play before the simulation control buttons are
    /// enabled and the continue-batting coach prompt can appear.
    /// </summary>
    private int MECHANICS_COUNT = 1;
    private int mechanicsShowSuccessCount = 0;
    private bool continueBattingShowed = false;

    public GuidedUIController guidedUi;

    /// <summary>
    /// Holds setup that needs only this object and its components; anything that needs
    /// GameController waits for Start.
    /// </summary>
    private void Awake ()
    {
        userTeamBatting = userTeamBowling = false;
        bowlinglineup = new List<int>();
        audioController = AudioController.GetAudioController();
        audioController.PlayMinigameBackground();
        paintJersey = GetComponent<PaintJersey>();
        resultGenerator = new BallResultGenerator();
        matchReward = new MatchReward();
        selectionDataGenerator = new LineupHelper();
        // The same BattingMinigame component serves both batting and bowling minigames, chosen by
        // the isBattingMinigame flag in its input.
        battingMinigame = minigameObejct.GetComponent<BattingMinigame>();
    }


    /// <summary>
    /// The managers must be fetched before the scorecards are built, because each scorecard is
    /// constructed with playerManager. config must be assigned before the coroutine starts, since
    /// SimulateMatch reads it before its first yield.
    /// </summary>
    private void Start()
    {
        controller = GameController.Controller();
        BackButtonController.backController.AddSubscriber(this);
        InitManagersAndControllers();
        InitScoreCards();
        SimUtility.InitRunsPercentile();
        uiDataGenerator = new MatchSimUIDataGenerator(teamManager, countryData);
        config = controller.DataManager.MatchConfig;
        uiController.InitMatchSimUI(this);
        StartCoroutine(SimulateMatch());
    }

    /// <summary>
    /// Needs playerTeam and opponentTeam, so it can only run after FindOutTeams.
    /// </summary>
    private void SendMatchStartAnalytics()
    {
        MatchStartData data = new MatchStartData();
        FixtureManager fixtureManager = GameController.Controller().DataManager.FixtureManager;
        data.matchNumber = fixtureManager.GetCurrentWeek();
        data.leagueId = gamePlayer.LeagueLevel.ToString();
        data.playerTeam = playerTeam.Name;
        data.opponentTeam = opponentTeam.Name;
        FirebaseAnalytics.MatchStarted(data);
        FirebaseAnalytics.FirstMatchStart();
    }

    private void SendMatchEndAnalytics()
    {
        MatchEndData analyticsData = new MatchEndData();
        FixtureManager fixtureManager = GameController.Controller().DataManager.FixtureManager;
        analyticsData.matchNumber = fixtureManager.GetCurrentWeek();
        analyticsData.leagueId = gamePlayer.LeagueLevel.ToString();
        analyticsData.playerTeam = playerTeam.Name;
        analyticsData.opponentTeam = opponentTeam.Name;
        analyticsData.timesAutoPlay = timesAutoPlay;
        analyticsData.timesManualPlay = timesManualPlay;
        analyticsData.earned = TotalBonus(matchReward);
        // The reported balance is the current coin total plus this match's bonus, computed by a
        // second call to TotalBonus.
        analyticsData.accBalance = controller.DataManager.GamePlayer.Inventory.TotalCoin + TotalBonus(matchReward);
        FirebaseAnalytics.MatchEnded(analyticsData, simSpeed, aggressionValue, matchReward.isWon);
        RGAnalyticsController.GuidedMatchEndData(analyticsData);
        FirebaseAnalytics.FirstMatchEnd();
    }

    /// <summary>
    /// Adds the league win or loss bonus to per-item rewards: fours 2, sixes 4, fifties 10,
    /// hundreds 15, combos 5, dot balls 1, wickets 5. For example, a win with 3 fours, 1 six, 1
    /// fifty, 2 combos, 5 dots and 2 wickets gives winBonus + 6 + 4 + 10 + 10 + 5 + 10 = winBonus +
    /// 45.
    /// </summary>
    private int TotalBonus(MatchReward items)
    {
        int winBonus = controller.DataManager.SeasonEconomy.GetWinBonus(controller.DataManager.GamePlayer.LeagueLevel);
        int lossBonus = controller.DataManager.SeasonEconomy.GetLossBonus(controller.DataManager.GamePlayer.LeagueLevel);

        int total = 0;
        if (items.isWon)
        {
            total += winBonus;
        } else
        {
            total += lossBonus;
        }

        total += items.fours * 2;
        total += items.sixes * 4;
        total += items.fifties * 10;
        total += items.hundreds * 15;
        total += items.combos * 5;

        total += items.dotBall * 1;
        total += items.wicket * 5;
        
        return total;
    }

    /// <summary>
    /// This function init the managers and saves the reference
    /// </summary>
    private void InitManagersAndControllers()
    {
        // Caches the references from the shared DataManager for use throughout the match.
        eventManager = controller.DataManager.EventManager;
        teamManager = controller.DataManager.TeamManager;
        playerManager = controller.DataManager.PlayerManager;
        achievementController = controller.DataManager.AchievementController;
        gamePlayer = controller.DataManager.GamePlayer;
        tutorialController = controller.DataManager.TutorialController;
    }

    /// <summary>
    /// This function inits the scorecards for the innings
    /// </summary>
    private void InitScoreCards()
    {
        // One batting and one bowling card per innings. SimulateMatch points battingScoreCard and
        // bowlingScoreCard at the matching pair before each innings, and ProcessSimulationEnding
        // saves all four.
        firstInningsBattingScoreCard = new ScoreCard.BattingScoreCard(playerManager);
        firstInningsBowlingScoreCard = new ScoreCard.BowlingScoreCard(playerManager);
        secondInningsBattingScoreCard = new ScoreCard.BattingScoreCard(playerManager);
        secondInningsBowlingScoreCard = new ScoreCard.BowlingScoreCard(playerManager);
    }

    private void FindOutTeams()
    {
        // The user's team is whichever side's id matches gamePlayer.TeamId, and the other side is
        // the opponent.
        int home_team_id = GameController.Controller().GamerMatch().Match.HomeTeamId;
        int away_team_id = GameController.Controller().GamerMatch().Match.AwayTeamId;


        if (home_team_id == gamePlayer.TeamId)
        {
            playerTeam = teamManager.getTeam(home_team_id);
            opponentTeam = teamManager.getTeam(away_team_id);
        }
        else
        {
            playerTeam = teamManager.getTeam(away_team_id);
            opponentTeam = teamManager.getTeam(home_team_id);
        }


        // Turns the user's bat-first choice into the home/away flag. The home team bats first when
        // the user is home and bats first, or when the user is away and bowls first. DoMatchEnding
        // later reads this flag to pick the won-by-batting or won-by-bowling event.
        if (config.WillBatFirst)
        {
            if (home_team_id == gamePlayer.TeamId)
            {
                GameController.Controller().GamerMatch().Match.IsHomeBattingFirst = true;
            }
            else
            {
                GameController.Controller().GamerMatch().Match.IsHomeBattingFirst = false;
            }
        }
        else
        {
            if(home_team_id == gamePlayer.TeamId)
            {
                GameController.Controller().GamerMatch().Match.IsHomeBattingFirst = false;
            }
            else
            {
                GameController.Controller().GamerMatch().Match.IsHomeBattingFirst = true;
            }
        }
        
    }

    /// <summary>
    /// Sets the batting and bowling teams plus the cached user-batting and user-bowling flags for
    /// the first innings. DecideSecondInnings sets the exact reverse.
    /// </summary>
    private void DecideFirstInnings()
    {
        if (config.WillBatFirst)
        {
            battingTeam = playerTeam;
            bowlingTeam = opponentTeam;
            userTeamBatting = true;
            userTeamBowling = false;
        }
        else
        {
            battingTeam = opponentTeam;
            bowlingTeam = playerTeam;
            userTeamBatting = false;
            userTeamBowling = true;
        }
    }

    private void DecideSecondInnings()
    {
        if (config.WillBatFirst)
        {
            battingTeam = opponentTeam;
            bowlingTeam = playerTeam;
            userTeamBatting = false;
            userTeamBowling = true;
        }
        else
        {
            battingTeam = playerTeam;
            bowlingTeam = opponentTeam;
            userTeamBatting = true;
            userTeamBowling = false;

        }
    }

    /// <summary>
    /// The user's team wears the player's jersey colour, and the opponent's colour comes from the
    /// country manager by team name, whichever side is batting.
    /// </summary>
    private void AssignJersey()
    {
        if (userTeamBatting)
        {
            paintJersey.SetBatsmanTexture(gamePlayer.jerseyColor);
            paintJersey.SetBowlerTexture(GameController.Controller().DataManager.CountryManager.GetJerseyColor(opponentTeam.Name));
        }
        else
        {
            paintJersey.SetBatsmanTexture(GameController.Controller().DataManager.CountryManager.GetJerseyColor(opponentTeam.Name));
            paintJersey.SetBowlerTexture(gamePlayer.jerseyColor);
        }
    }

    private void FieldingTeamEntryCinematic()
    {

    }

    private void BatsmanEntryCinematic()
    {

    }
    private void ProcessSimulationEnding()
    {
        // Stores all four innings scorecards on the shared match config before pushing their stats
        // to the players.
        controller.DataManager.MatchConfig.innings1Bat = firstInningsBattingScoreCard;
        controller.DataManager.MatchConfig.innings2Bat = secondInningsBattingScoreCard;
        controller.DataManager.MatchConfig.innings1Bowl = firstInningsBowlingScoreCard;
        controller.DataManager.MatchConfig.innings2Bowl = secondInningsBowlingScoreCard;

        firstInningsBattingScoreCard.UpdatePlayerStats();
        firstInningsBowlingScoreCard.UpdatePlayerStats();
        secondInningsBattingScoreCard.UpdatePlayerStats();
        secondInningsBowlingScoreCard.UpdatePlayerStats();

        // matchReward must be stored here before MatchEndAchivements runs, because that method
        // reads isWon through config.
        controller.DataManager.MatchConfig.matchReward = matchReward;

        MatchEndAchivements();
        achievementController.CheckAchievementCompletion();
        // Marks the guided match as done in the tutorial, then saves the event manager before
        // leaving for the result screen.
        GameController.Controller().DataManager.TutorialController.GuidedMatchDone();

        GameController.Controller().DataManager.SaveEventManager();

        controller.GoToMatchResult();
    }

    /// <summary>
    /// Settles the result on runs, updates league table counts and events, and marks the match
    /// complete.
    /// </summary>
    private void DoMatchEnding()
    {
        // event for playing a match
        GameController.Controller().DataManager.EventManager.EventCompleted(Event.MatchPlayed, 1);
        MatchEnd toast = new MatchEnd();
        
        // Equal runs go to the home team; a tie of 150 each takes this branch and records the home
        // side as the winner.
        if (GameController.Controller().GamerMatch().Match.HomeInningsSummary.Run >= GameController.Controller().GamerMatch().Match.AwayInningsSummary.Run)
        {
            GameController.Controller().GamerMatch().Match.SetIsHomeTeamWon();
            int points = GameController.Controller().GamerMatch().Match.HomeInningsSummary.Run == GameController.Controller().GamerMatch().Match.AwayInningsSummary.Run ? 1 : 0; // this is case where there is a tie

            if (GameController.Controller().GamerMatch().Match.HomeTeamId == gamePlayer.TeamId)
            {
                matchReward.isWon = true;
                toast.win = true;
                toast.playerRun = GameController.Controller().GamerMatch().Match.HomeInningsSummary.Run + points;
                toast.playerWicket = GameController.Controller().GamerMatch().Match.HomeInningsSummary.WicketGone;
                toast.playerBall = GameController.Controller().GamerMatch().Match.HomeInningsSummary.BallPlayed;
                toast.opponentRun = GameController.Controller().GamerMatch().Match.AwayInningsSummary.Run;
                toast.opponentWicket = GameController.Controller().GamerMatch().Match.AwayInningsSummary.WicketGone;
                toast.opponentBall = GameController.Controller().GamerMatch().Match.AwayInningsSummary.BallPlayed;

                GameController.Controller().DataManager.EventManager.EventCompleted(Event.Win, 1);

                if (GameController.Controller().GamerMatch().Match.IsHomeBattingFirst)
                {
                    GameController.Controller().DataManager.EventManager.EventCompleted(Event.WonByBattingFirst, 1);
                }
                else
                {
                    GameController.Controller().DataManager.EventManager.EventCompleted(Event.WonByBowlingFirst, 1);
                }
            }
            else
            {
                matchReward.isWon = false;
                toast.win = false;
                toast.playerRun = GameController.Controller().GamerMatch().Match.AwayInningsSummary.Run;
                toast.playerWicket = GameController.Controller().GamerMatch().Match.AwayInningsSummary.WicketGone;
                toast.playerBall = GameController.Controller().GamerMatch().Match.AwayInningsSummary.BallPlayed;
                toast.opponentRun = GameController.Controller().GamerMatch().Match.HomeInningsSummary.Run + points;
                toast.opponentWicket = GameController.Controller().GamerMatch().Match.HomeInningsSummary.WicketGone;
                toast.opponentBall = GameController.Controller().GamerMatch().Match.HomeInningsSummary.BallPlayed;

                GameController.Controller().DataManager.EventManager.EventCompleted(Event.Defeated, 1);
            }

            // The winner gets 3 points and a win, the loser a loss; both sides get one more match
            // played below.
            controller.DataManager.TeamManager.getTeam(GameController.Controller().GamerMatch().Match.HomeTeamId).Points += 3;
            controller.DataManager.TeamManager.getTeam(GameController.Controller().GamerMatch().Match.HomeTeamId).NumberOfWins += 1;
            controller.DataManager.TeamManager.getTeam(GameController.Controller().GamerMatch().Match.AwayTeamId).NumberOfLoss += 1;
        }
        else
        {
            GameController.Controller().GamerMatch().Match.IsHomeTeamWon = false;
            if (GameController.Controller().GamerMatch().Match.AwayTeamId == gamePlayer.TeamId)
            {
                matchReward.isWon = true;
                toast.win = true;
                toast.playerRun = GameController.Controller().GamerMatch().Match.AwayInningsSummary.Run;
                toast.playerWicket = GameController.Controller().GamerMatch().Match.AwayInningsSummary.WicketGone;
                toast.playerBall = GameController.Controller().GamerMatch().Match.AwayInningsSummary.BallPlayed;
                toast.opponentRun = GameController.Controller().GamerMatch().Match.HomeInningsSummary.Run;
                toast.opponentWicket = GameController.Controller().GamerMatch().Match.HomeInningsSummary.WicketGone;
                toast.opponentBall = GameController.Controller().GamerMatch().Match.HomeInningsSummary.BallPlayed;

                GameController.Controller().DataManager.EventManager.EventCompleted(Event.Win, 1);

                // If the home side did not bat first, the away side did, so an away win counts as
                // won by batting first.
                if (!GameController.Controller().GamerMatch().Match.IsHomeBattingFirst)
                {
                    GameController.Controller().DataManager.EventManager.EventCompleted(Event.WonByBattingFirst, 1);
                }
                else
                {
                    GameController.Controller().DataManager.EventManager.EventCompleted(Event.WonByBowlingFirst, 1);
                }
            }
            else
            {
                matchReward.isWon = false;
                toast.win = false;
                toast.playerRun = GameController.Controller().GamerMatch().Match.HomeInningsSummary.Run;
                toast.playerWicket = GameController.Controller().GamerMatch().Match.HomeInningsSummary.WicketGone;
                toast.playerBall = GameController.Controller().GamerMatch().Match.HomeInningsSummary.BallPlayed;
                toast.opponentRun = GameController.Controller().GamerMatch().Match.AwayInningsSummary.Run;
                toast.opponentWicket = GameController.Controller().GamerMatch().Match.AwayInningsSummary.WicketGone;
                toast.opponentBall = GameController.Controller().GamerMatch().Match.AwayInningsSummary.BallPlayed;

                GameController.Controller().DataManager.EventManager.EventCompleted(Event.Defeated, 1);
            }

            controller.DataManager.TeamManager.getTeam(GameController.Controller().GamerMatch().Match.AwayTeamId).Points += 3;
            controller.DataManager.TeamManager.getTeam(GameController.Controller().GamerMatch().Match.AwayTeamId).NumberOfWins += 1;
            controller.DataManager.TeamManager.getTeam(GameController.Controller().GamerMatch().Match.HomeTeamId).NumberOfLoss += 1;
        }
        controller.DataManager.TeamManager.getTeam(GameController.Controller().GamerMatch().Match.HomeTeamId).NumberOfMatches += 1;
        controller.DataManager.TeamManager.getTeam(GameController.Controller().GamerMatch().Match.AwayTeamId).NumberOfMatches += 1;


        controller.DataManager.MatchConfig.match = GameController.Controller().GamerMatch().Match;
        GameController.Controller().GamerMatch().Match.SetIsCompleted();
    }

    /// <summary>
    /// True only when the striker is one of the players the user chose to play with; it does not
    /// check which team is batting.
    /// </summary>
    private bool WillPlayBattingMinigame()
    {
        return config.IsPlayerToPlayWith(strikingBatsman.PlayerId);
    }

    /// <summary>
    /// The bowling minigame runs only when the user's team bowls and the user picked this over's
    /// bowler manually.
    /// </summary>
    private bool willPlayBowlingMinigame()
    {
        return userTeamBowling && isBowlingThisOver;
    }

    private Minigame.Batsman GetBatsman(IPlayer player, ScoreCard.BattingSCEntry entry)
    {
        // Copies the player's name, hand and power/contact skills plus the scorecard's balls,
        // runs, fours and sixes into the minigame's batsman form.
        Minigame.Batsman br = new Minigame.Batsman
        {
            name = player.Name,
            batsmanType = (player.PlayerHand == CoreData.PlayerHand.RIGHT_HAND ? Minigame.PlayingHand.RIGHT : Minigame.PlayingHand.LEFT),
            ballFaced = entry.BallFaced,
            runTaken = entry.RunTaken,
            four = entry.NumOfFour,
            six = entry.NumOfSix,
            power = player.PlayerSkill.Power.SkillValue,
            contact = player.PlayerSkill.Contact.SkillValue,
            rbwSpeed = 5.0f,
           
        };
        return br;
    }
    private Minigame.Bowler GetBowler(IPlayer player, ScoreCard.BowlingSCEntry entry)
    {
        // Any bowler type other than pacer is mapped to spinner.
        Minigame.Bowler br = new Minigame.Bowler();
        br.name = player.Name;
        if(player.BowlerType == CoreData.CoreBowlerType.PACER)
        {
            br.bowlerType = Minigame.BowlerType.PACER;
        } else
        {
            br.bowlerType = Minigame.BowlerType.SPINNER;
        }
        br.ballDone = entry.BallDone;
        br.runGiven = entry.RunGiven;
        br.wicketTakens = entry.WicketTaken;
        br.stamina = player.PlayerSkill.Stamina.SkillValue;
        br.accuracy = player.PlayerSkill.Accuracy.SkillValue;

        return br;
    }

    /// <summary>
    /// Builds the minigame's view of the current ball from the striker, non-striker, bowler and
    /// innings totals.
    /// </summary>
    private MinigameInput GenerateMinigameInput(bool isBatting)
    {
        MinigameInput input = new MinigameInput();
        // country lag
        input.countrySprite = SpriteManager.spriteManager.GetCountryFlag(battingTeam.CountryName);

        // team short name
        input.teamName = battingTeam.ShortName;
        // batsman
        input.striker = GetBatsman(strikingBatsman, battingScoreCard.getEntry(strikingBatsman.PlayerId));
        input.nonStriker = GetBatsman(nonStrikingBatsman, battingScoreCard.getEntry(nonStrikingBatsman.PlayerId));
        // bowler
        input.bowler = GetBowler(bowler, bowlingScoreCard.getEntry(bowler.PlayerId));
        // batting or bowling minigame
        input.isBattingMinigame = isBatting;
        // inngings info
        Minigame.InningsInfo innings = new Minigame.InningsInfo();
        innings.ballPlayed = battingScoreCard.TotalBall;
        innings.runCompleted = battingScoreCard.TotalRun;
        innings.wicketGone = battingScoreCard.WicketGone;
        // In the chase the target is one more than the first-innings score, for example 151 after
        // a first innings of 150; in the first innings it is 0.
        if (firstInningsDone)
        {
            innings.target = (runOfFirstInnings + 1);
        }
        else
        {
            innings.target = 0;
        }
        // 120 balls is 20 overs of 6, the same limit IsAlloutOrOverGone uses.
        innings.totalBall = 120;
        input.inningsInfo = innings;

        // In the player's first year the minigame is tilted toward the user. When batting, the
        // striker gains 10 power and contact and the bowler loses 5 accuracy and stamina; when
        // bowling, the striker loses 5 and the bowler gains 10.
        if (gamePlayer.Year == 1)
        {
            if (isBatting)
            {
                input.striker.power += 10;
                input.striker.contact += 10;
                input.bowler.accuracy -= 5;
                input.bowler.stamina -= 5;
            }
            else
            {
                input.striker.power -= 5;
                input.striker.contact -= 5;
                input.bowler.accuracy += 10;
                input.bowler.stamina += 10;
            }
        }

        return input;
    }

    /// <summary>
    /// This function simulates the result of an ball
    /// </summary>
    /// <param name="sR">strike rate of the current striking batsman</param>
    /// <param name="avg">average of the current striking batsman</param>
    /// <returns> a BallResult struct, containing information about the result of the ball simulation</returns>
    private BallResult GetBallScore(float sR, float avg)
    {
        // Aggression scales strike rate by (value - 50)% and average by (value - 50)/250. For
        // example, with value 80, a strike rate of 120 becomes 156 and an average of 30 becomes
        // 33.6. At the default of 0, a strike rate of 120 drops to 60 and an average of 30 drops
        // to 24.
        int aggressionBalanceValue = (aggressionValue - 50);
        sR += (sR * aggressionBalanceValue) / 100;
        avg += (avg * aggressionBalanceValue) / 250;
        // The user's batsmen get the config modifiers plus 5 to both average and strike rate.
        // Opponent batsmen lose the opponent strike-rate modifier, plus 5 from each.
        if (userTeamBatting)
        {
            avg += config.averageModifier;
            sR += config.strikeRateModifier;
            avg += 5;
            sR += 5;
        }
        else{
            sR -= config.opponentSRModifier;
            avg -= 5;
            sR -= 5;
        }

        Dictionary<int, float> scoreDic = SimUtility.GetScoreDistribution(sR, avg);

        int selectedScore = SimUtility.SelectFromDistribution(scoreDic);

        BallResult res;
        // The distribution uses negative codes for special outcomes: -2 wide, -3 no ball, -1
        // wicket; any other value is the runs scored.
        if(selectedScore == -2)
        {
            res = resultGenerator.GenerateWideBall();
        } else if (selectedScore == -3)
        {
            res = resultGenerator.GenerateNoBall();
        }
        else if (selectedScore == -1)
        {
            res = resultGenerator.GenerateWicket();
        }
        else
        {
            res = resultGenerator.GenerateOtherwise(selectedScore);
        }


        
        return res;
    }

    /// <summary>
    /// This method updates the scorecards after a ball is done
    /// </summary>
    private void UpdateDataAfterBall()
    {
        // Updates the two current scorecards from ballResult, which has been set either by
        // GetBallScore or by the minigame callback.
        if (ballResult.isLegalDelivery)
        {
            // this occur when both wicket and runout happened in this ball
            // in this case both wicket and runout are updated accordingly
            if (ballResult.isWicket && ballResult.isNonstrikerOut)
            {
                // The bowler gets no wicket credit here: the striker's and bowler's rows take the
                // result with the wicket cleared, and the non-striker is recorded as run out
                // separately.
                BallResult modifiedResult = ballResult;
                modifiedResult.isWicket = false;
                battingScoreCard.UpdateRegularDelivery(strikingBatsman.PlayerId, modifiedResult);
                battingScoreCard.UpdateRunoutAsNonstriker(nonStrikingBatsman.PlayerId);
                bowlingScoreCard.UpdateRegularDelivery(bowler.PlayerId, modifiedResult);
            }
            else
            {
                // this occur when only runout has occured but no wicket has occured
                // in this case no wicket happned and so no need to update for wicket of the bowler
                if (ballResult.isWicket && ballResult.isRunOut)
                {
                    // A run-out is not a bowler's wicket, so only the bowling row gets the cleared
                    // copy; the striker's row below still gets the full result.
                    BallResult modifiedResult = ballResult;
                    modifiedResult.isWicket = false;
                    bowlingScoreCard.UpdateRegularDelivery(bowler.PlayerId, modifiedResult);
                }
                // this occurs where no runout occured but wicket happened
                // this also occurs in the case where non of the wicket or runout occured
                else
                {
                    bowlingScoreCard.UpdateRegularDelivery(bowler.PlayerId, ballResult);
                }
                // for these cases, batsmans run, ball is updated accordingly
                battingScoreCard.UpdateRegularDelivery(strikingBatsman.PlayerId, ballResult);
            }
        }
        else
        {
            // Wides and no-balls go through the separate illegal-delivery updates on both cards.
            bowlingScoreCard.UpdateIllegalDelivery(bowler.PlayerId, ballResult);
            battingScoreCard.UpdateIllegalDeliver(strikingBatsman.PlayerId, ballResult);
        }

        // Counts this ball toward the manually bowled over; these totals reach the player's
        // history in OverEndRoutine.
        if (isBowlingThisOver)
        {
            if (ballResult.isWicket)
            {
                wicketTakenLastOver++;
            }
            runGivenLastOver += ballResult.run;
        }
    }

    private bool willAddSimDelay()
    {
        if(battingTeam.TeamId == playerTeam.TeamId)
        {
            return !config.IsPlayerToPlayWith(strikingBatsman.PlayerId);
        }
        else
        {
            if (isBowlingThisOver)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    /// <summary>
    /// Function that checks whether 1 over has completed or not
    /// </summary>
    /// <returns>true if an over has completed, false if not</returns>
    private bool IsOverDone()
    {
        // True at each multiple of six balls whose over has not yet been handled. At the start the
        // count is 0 and bowlingSelectionDoneForOver is 0, so it is false. After 6 balls, 6/6 = 1
        // differs from 0, so it is true, and OverEndRoutine then sets the value to 1 so it does
        // not fire again while the count stays at 6.
        return (battingScoreCard.TotalBall % 6 == 0 && 
            !(bowlingSelectionDoneForOver == (battingScoreCard.TotalBall / 6)));
    }
    
    /// <summary>
    /// This function checks whether an innings is complete or not
    /// it runs based on the following information
    /// always, when all 10 batsman has not got out, and all 20 overs has not tooken place simulation will go on
    /// also, if it is the second innings simulation, then simulation will continue until the batting team scores over the first.
    /// </summary>
    /// <returns>true if simulation has completed, false if not</returns>
    private bool IsInningscomplete()
    {
        // Example: chasing 150, the innings stops as soon as the second-innings total reaches 151.
        return ((!firstInningsDone && IsAlloutOrOverGone()) ||
            (firstInningsDone && (battingScoreCard.TotalRun > runOfFirstInnings
                || IsAlloutOrOverGone())));
    }

    /// <summary>
    /// This checks for all batsmans being out or 20 overs being completed
    /// </summary>
    /// <returns>true if 20 overs has completed or 10 batsmans has got out, false if not</returns>
    private bool IsAlloutOrOverGone()
    {
        return battingScoreCard.TotalBall == 120 || battingScoreCard.WicketGone == 10;
    }
    

    /// <summary>
    /// This function swaps the given two batsmans
    /// </summary>
    /// <param name="a">reference of the 1st batsman object</param>
    /// <param name="b">reference of the 2nd batsman object</param>
    private void SwapBatsman(ref IPlayer a, ref IPlayer b)
    {
        IPlayer temp = a;
        a = b;
        b = temp;
    }


    /// <summary>
    /// This function decides whether the batsmen will be swapped depending on the number of runs are
    /// completed in the current ball
    /// </summary>
    /// <param name="run">number of runs scored in the current ball</param>
    /// <returns>true if the batsman should be swapped, false if not</returns>
    private bool WillSwapBatsmanForOddRun(int run)
    {
        return (run % 2) == 1;
    }

    /// <summary>
    /// This method checks whether the bowler of the given over bowls for the first time in the innings
    /// </summary>
    /// <param name="index">index of the over in the bowling lineup</param>
    /// <returns>returns true if the bowler does not appear in any earlier over, else false</returns>
    private bool isNewBowler(int index)
    {
        // Scans the earlier overs for the same bowler id; for example, with overs [5, 7, 5], index
        // 2 returns false because bowler 5 already bowled over 0.
        bool flag = true;
        int playerId = bowlinglineup[index];
        for (int i = 0; i < index; i++)
        {
            if (bowlinglineup[i] == playerId)
            {
                flag = false;
                break;
            }
        }
        return flag;
    }

    /// <summary>
    /// Adds each user-played batsman's innings to the player's batting history and this match's
    /// reward counts. A score counts as either a hundred or a fifty, not both: 100 or more is a
    /// hundred, 50 to 99 a fifty.
    /// </summary>
    private void UpdateGamePlayerPerformance(ScoreCard.BattingScoreCard battingScoreCard)
    {
        List<int> playersPlayed = controller.DataManager.MatchConfig.getPlayersPlayed();

        for (int i = 0; i < playersPlayed.Count; i++)
        {
            ScoreCard.BattingSCEntry entry = battingScoreCard.getEntry(playersPlayed[i]);

            gamePlayer.BattingHistory.Innings += 1;
            gamePlayer.BattingHistory.Run += entry.RunTaken;
            gamePlayer.BattingHistory.Ball += entry.BallFaced;
            gamePlayer.BattingHistory.Fours += entry.NumOfFour;
            gamePlayer.BattingHistory.Sixs += entry.NumOfSix;

            matchReward.fours += entry.NumOfFour;
            matchReward.sixes += entry.NumOfSix;

           // event for runs scored
            GameController.Controller().DataManager.EventManager.EventCompleted(Event.Runs, entry.RunTaken);
            

            if (entry.RunTaken >= 100)
            {
                gamePlayer.BattingHistory.Hundreds += 1;
                matchReward.hundreds++;

                // event for scoring a century
                GameController.Controller().DataManager.EventManager.EventCompleted(Event.Century, 1);

            }
            else if (entry.RunTaken >= 50)
            {
                gamePlayer.BattingHistory.Fifties += 1;
                matchReward.fifties++;

                // event for scoring a half century
                GameController.Controller().DataManager.EventManager.EventCompleted(Event.HalfCentury, 1);
                
            }

            // The best score is replaced only when beaten outright, and the balls faced for it are
            // saved with it.
            if (entry.RunTaken > gamePlayer.BattingHistory.BestRun)
            {
                gamePlayer.BattingHistory.BestRun = entry.RunTaken;
                gamePlayer.BattingHistory.BallForBestRun = entry.BallFaced;
            }
        }

        // event for most fours
        GameController.Controller().DataManager.EventManager.EventCompletedIfGreater(Event.Four, matchReward.fours);

        // event for most sixes
        GameController.Controller().DataManager.EventManager.EventCompletedIfGreater(Event.Six, matchReward.sixes);

        // Batting combos from the minigame are added both to this match's reward and to the
        // player's lifetime total.
        matchReward.combos += battingMinigame.GetCombos();
        gamePlayer.TotalCombo += battingMinigame.GetCombos();
    }

    /// <summary>
    /// Runs after an innings in which the user's team bowled. Dot balls and wickets are assigned
    /// from the minigame's counts rather than added, while combos are added.
    /// </summary>
    private void UpdatedBowlingReward()
    {
        matchReward.dotBall = battingMinigame.GetNumberOfDots();
        matchReward.wicket = battingMinigame.GetNumberOfWicketTaken();
        matchReward.combos += battingMinigame.GetCombos();
        gamePlayer.TotalCombo += battingMinigame.GetCombos();
    }

    private void UpdateHomeInningsSummary()
    {
        // Copies the finished innings totals into the match's home summary and keeps references to
        // both scorecards; DoMatchEnding compares these summaries' runs.
        GameController.Controller().GamerMatch().Match.HomeInningsSummary.Run = battingScoreCard.TotalRun;
        GameController.Controller().GamerMatch().Match.HomeInningsSummary.BallPlayed = battingScoreCard.TotalBall;
        GameController.Controller().GamerMatch().Match.HomeInningsSummary.WicketGone = battingScoreCard.WicketGone;

        // for further analysis
        GameController.Controller().GamerMatch().Match.HomeInningsSummary.BattingScoreCard = battingScoreCard;
        GameController.Controller().GamerMatch().Match.HomeInningsSummary.BowlingScoreCard = bowlingScoreCard;

    }

    private void UpdateAwayInningsSummary()
    {
        GameController.Controller().GamerMatch().Match.AwayInningsSummary.Run = battingScoreCard.TotalRun;
        GameController.Controller().GamerMatch().Match.AwayInningsSummary.BallPlayed = battingScoreCard.TotalBall;
        GameController.Controller().GamerMatch().Match.AwayInningsSummary.WicketGone = battingScoreCard.WicketGone;

        // for further analysis
        GameController.Controller().GamerMatch().Match.AwayInningsSummary.BattingScoreCard = battingScoreCard;
        GameController.Controller().GamerMatch().Match.AwayInningsSummary.BowlingScoreCard = bowlingScoreCard;
    }

    /// <summary>
    /// Drives the whole match. Teams are decided first, then each innings uses its own scorecard
    /// pair. The first-innings total is read before the cards are switched, and firstInningsDone is
    /// flipped only after the innings break, which turns on the chase rules in IsInningscomplete
    /// and the target in GenerateMinigameInput.
    /// </summary>
    private IEnumerator SimulateMatch()
    {
        RGAnalyticsController.GuidedMatchs("Intro_Match");
        FindOutTeams();
        SendMatchStartAnalytics();
        guidedUi.DisableSimControlButtons();
        firstInningsDone = false;
        DecideFirstInnings();
        battingScoreCard = firstInningsBattingScoreCard;
        bowlingScoreCard = firstInningsBowlingScoreCard;
        RGAnalyticsController.GuidedMatchs("Match_innings1_start");
        yield return StartCoroutine(SimulateInnings());
        RGAnalyticsController.GuidedMatchs("Match_innings1_end");
        runOfFirstInnings = battingScoreCard.TotalRun;
        yield return StartCoroutine(uiController.InningsBreakRoutine(uiDataGenerator.GetInningsBreakInfo(GetScoreCardInfo(), runOfFirstInnings)));
        firstInningsDone = true;
        DecideSecondInnings();
        battingScoreCard = secondInningsBattingScoreCard;
        bowlingScoreCard = secondInningsBowlingScoreCard;
        RGAnalyticsController.GuidedMatchs("Match_innings2_start");
        yield return StartCoroutine(SimulateInnings());
        // The flag passed to the end coach is true when the second innings finished short of the
        // first-innings total.
        yield return StartCoroutine(guidedUi.CoachEntryMatchEnd(runOfFirstInnings > battingScoreCard.TotalRun));
        RGAnalyticsController.GuidedMatchs("Match_innings2_end");
        // DoMatchEnding must run first because it sets matchReward.isWon, which
        // ProcessSimulationEnding stores and SendMatchEndAnalytics reads.
        DoMatchEnding();
        ProcessSimulationEnding();
        SendMatchEndAnalytics();
    }

    /// <summary>
    /// Runs one innings: set-up and opening selections, then one loop pass per ball until the balls
    /// or wickets run out or the chase is won.
    /// </summary>
    private IEnumerator SimulateInnings()
    {
        // The manual-play energy cost starts again at 0 for each innings.
        playingEnergyCost = 0;
        uiDataGenerator.UpdateRefAtInningsStart(firstInningsDone, runOfFirstInnings, battingScoreCard, bowlingScoreCard);
        uiController.SettingAtStart(uiDataGenerator.GetInningsInfoAtStart(battingTeam, bowlingTeam, firstInningsDone, runOfFirstInnings));
        AssignJersey();

        FieldingTeamEntryCinematic();
        battingLineUp = battingTeam.BattingLineUp;
        bowlingLineUp = controller.DataManager.TeamSelector.FindBowlingSpell(bowlingTeam);
        // The per-over bowler list is shared by both innings, so it is emptied before being
        // rebuilt from the new spell.
        bowlinglineup.Clear();
        for (int i = 0; i < 20; i++)
        {
            bowlinglineup.Add(bowlingLineUp[i/4, i%2]);
        }

        
        // Every batsman in the lineup gets a scorecard row up front, whereas bowlers get a row
        // only when they first bowl.
        for (int i = 0; i < battingLineUp.Count; i++) {
            battingScoreCard.AddNewEntry(battingLineUp[i]);
        }
        selectionDataGenerator.Initiate(battingLineUp, bowlinglineup, bowlingTeam.BattingLineUp, playerManager);
        PopulateBatsmanBowlerPlayerList();
        uiController.playAsPlayerPopButton.interactable = true;

        // When the user bats, the coach is shown and the hand points at the auto button, then the
        // user picks the striker and then the non-striker; pause and play-as-player stay disabled
        // until both picks are done.
        if (battingTeam.TeamId == playerTeam.TeamId)
        {
            uiController.hudPause.interactable = false;
            uiController.playAsPlayerPopButton.interactable = false;
            yield return StartCoroutine(guidedUi.CoachEntryMatchStart());
            guidedUi.HandFocusAutoSimBtn();
            uiController.SetPlayWithBtnEnabled(false);
            uiController.SetAutoBtnEnabled(true);
            yield return StartCoroutine(BatsmanSelection(true));
            yield return StartCoroutine(BatsmanSelection(false));
            guidedUi.HandReset();
            uiController.SetPlayWithBtnEnabled(true);
            uiController.SetAutoBtnEnabled(false);
            uiController.hudPause.interactable = true;
        }
        
        
        BatsmanEntryCinematic();
        // When the user bowls, the coach is shown and the user picks the bowler for the first over
        // through BowlerSelection.
        if (bowlingTeam.TeamId == playerTeam.TeamId)
        {
            uiController.hudPause.interactable = false;
            yield return StartCoroutine(guidedUi.CoachEntryBowlingStart());
            uiController.SetPlayWithBtnEnabled(true);
            uiController.SetAutoBtnEnabled(false);
            guidedUi.HandFocusPlayWithBtn();
            uiController.playAsPlayerPopButton.interactable = true;
            yield return StartCoroutine(BowlerSelection());
            guidedUi.HandReset();
            uiController.SetPlayWithBtnEnabled(true);
            uiController.SetAutoBtnEnabled(true);
            uiController.hudPause.interactable = true;
        }


        // The openers are lineup positions 0 and 1, so the first replacement comes from position
        // 2.
        strikingBatsman = playerManager.getPlayer(battingLineUp[0]);
        nonStrikingBatsman = playerManager.getPlayer(battingLineUp[1]);
        int nextIndexToPick = 2;

        // Marks over 0 as handled so IsOverDone does not fire at a ball count of 0.
        bowlingSelectionDoneForOver = 0;

        // When the opponent bowls, the first over's bowler is taken from the spell list; when the
        // user bowls, BowlerSelection has already set it.
        if (battingTeam.TeamId == playerTeam.TeamId)
        {
            bowler = playerManager.getPlayer(bowlinglineup[0]);
            bowlingScoreCard.AddNewEntry(bowlinglineup[0]);
        }

        battingScoreCard.InningsStarted(strikingBatsman.PlayerId);
        battingScoreCard.InningsStarted(nonStrikingBatsman.PlayerId);


        // Caps the innings at 120 balls or 10 wickets; a successful chase leaves the loop through
        // the IsInningscomplete break.
        while (battingScoreCard.TotalBall < 120 && battingScoreCard.WicketGone < 10)
        {
            // Each pass produces one ballResult, from the batting minigame, the bowling minigame
            // or the simulation.
            if (WillPlayBattingMinigame())
            {
                if (simUIActivated)
                {
                    uiController.UpdateStriker(uiDataGenerator.GetActorsThisBall(strikingBatsman, nonStrikingBatsman, bowler));
                    yield return Waitings.WAIT_THREE;
                }

                guidedUi.MinigameStarts();
                minigameGoingOn = true;
                simUIActivated = false;
                uiController.MoveToMinigame();
                yield return Waitings.WAIT_POINT_FIVE;
                simCamera.enabled = false;

                // The coroutine polls every short wait until BattingMinigameCompleted clears
                // minigameGoingOn and stores the ball's result.
                battingMinigame.StartMinigame(this, GenerateMinigameInput(true));
                while (minigameGoingOn)
                {
                    yield return Waitings.WAIT_POINT_TWO;
                }
                // After the first batting minigame the count reaches MECHANICS_COUNT, and the
                // simulation controls are enabled.
                mechanicsShowSuccessCount++;
                if (mechanicsShowSuccessCount >= MECHANICS_COUNT)
                {
                    guidedUi.EnableSimControlButtons();
                }
                guidedUi.MinigameEnds();
            } else if (willPlayBowlingMinigame())
            {
                guidedUi.MinigameStarts();
                minigameGoingOn = true;
                simUIActivated = false;
                uiController.MoveToMinigame();
                yield return Waitings.WAIT_POINT_FIVE;
                simCamera.enabled = false;
                battingMinigame.StartMinigame(this, GenerateMinigameInput(false));
                while (minigameGoingOn)
                {
                    yield return Waitings.WAIT_POINT_TWO;
                }
                guidedUi.MinigameEnds();
            }
            else
            {
                // Comes back from the minigame view before simulating, with a one-second settle.
                if (!simUIActivated)
                {
                    simCamera.enabled = true;
                    uiController.MoveToSim();
                    simUIActivated = true;
                    yield return Waitings.WAIT_ONE;
                }
                uiController.UpdateStriker(uiDataGenerator.GetActorsThisBall(strikingBatsman, nonStrikingBatsman, bowler));
                ballResult = GetBallScore(strikingBatsman.BattingHistory.StrikeRate, strikingBatsman.BattingHistory.Average);

                // In the user team's innings, simulated balls are scripted. Any wicket is
                // cancelled while the scorecard shows fewer than 18 balls, and when it shows
                // exactly 18 the ball becomes a legal dot-ball wicket. The count is read before
                // UpdateDataAfterBall adds this ball, and minigame balls skip this block.
                if(battingTeam.TeamId == playerTeam.TeamId)
                {
                    if(battingScoreCard.TotalBall < 18 && ballResult.isWicket)
                    {
                        ballResult.isWicket = false;
                    }
                    if (battingScoreCard.TotalBall == 18)
                    {
                        ballResult.isWicket = true;
                        ballResult.run = 0;
                        ballResult.isLegalDelivery = true;
                    }
                }


            }
            UpdateDataAfterBall();
           
            // If the minigame reports that it is not staying open for the next ball, the
            // simulation camera and view are restored.
            if (!battingMinigame.IsStayingInMinigame())
            {
                simCamera.enabled = true;
                simUIActivated = true;
                uiController.MoveToSim();
            }
            uiController.SettingInningsStatus(uiDataGenerator.GetBallEndInfo(ballResult, strikingBatsman, nonStrikingBatsman, bowler));
            // The continue-batting coach prompt is shown once, after the required batting
            // minigames and only when back on the simulation view.
            if (!continueBattingShowed && simUIActivated && mechanicsShowSuccessCount >= MECHANICS_COUNT)
            {
                continueBattingShowed = true;
                yield return StartCoroutine(guidedUi.CoachEntryContinueBattingInnings());
            }
            
           
            if (simUIActivated)
            {
                // wait for player to sense the result
                if (ballResult.run == 6 || ballResult.run == 4)
                {
                    yield return Waitings.WAIT_ONE;
                }
            }


            // Checked before any wicket replacement, so no new batsman is brought in after the
            // innings has ended.
            if (IsInningscomplete())
            {
                break;
            }
        
            if (ballResult.isWicket)
            {
                if (simUIActivated)
                {
                    yield return Waitings.WAIT_TWO;
                }

                // Tells the lineup helper which of the user's batsmen is out, so the next
                // selection screen excludes them.
                if (battingTeam.TeamId == playerTeam.TeamId)
                {
                    if (ballResult.isNonstrikerOut)
                    {
                        selectionDataGenerator.BatsmanOut(nonStrikingBatsman.PlayerId);
                    }
                    else
                    {
                        selectionDataGenerator.BatsmanOut(strikingBatsman.PlayerId);
                    }
                }

                if (!autoLineupSelection && battingTeam.TeamId == playerTeam.TeamId)
                {
                    simCamera.enabled = true;
                    // Until the first batting minigame has been played, the coach appears once and
                    // the hand points at the play-with button, guiding the user to a manual pick.
                    if (mechanicsShowSuccessCount < MECHANICS_COUNT)
                    {
                        if (mechanicsShowSuccessCount == 0)
                        {
                            uiController.hudPause.interactable = false;
                            yield return StartCoroutine(guidedUi.CoachEntryOneDown());
                        }
                        uiController.SetPlayWithBtnEnabled(true);
                        uiController.SetAutoBtnEnabled(false);
                        guidedUi.HandFocusPlayWithBtn();
                    }
                    guidedUi.MinigameStarts();
                    yield return StartCoroutine(BatsmanSelection(false));
                    uiController.playAsPlayerPopButton.interactable = true;
                    guidedUi.MinigameEnds();
                    guidedUi.HandReset();
                    uiController.SetPlayWithBtnEnabled(true);
                    uiController.SetAutoBtnEnabled(true);
                    uiController.hudPause.interactable = true;
                }
                else if (battingTeam.TeamId == playerTeam.TeamId && autoLineupSelection)  
                {
                    // In auto mode the next lineup batsman is registered with the helper without
                    // showing a selection screen.
                    selectionDataGenerator.BatsmanSelected(battingLineUp[nextIndexToPick]);
                }
                else
                {
                    uiController.MoveToSim();
                }

                // The new batsman replaces whichever one was out; after a non-striker run-out the
                // striker stays on strike.
                if (ballResult.isNonstrikerOut)
                {
                    nonStrikingBatsman = playerManager.getPlayer(battingLineUp[nextIndexToPick]);
                    battingScoreCard.InningsStarted(nonStrikingBatsman.PlayerId);
                }
                else
                {
                    strikingBatsman = playerManager.getPlayer(battingLineUp[nextIndexToPick]);
                    battingScoreCard.InningsStarted(strikingBatsman.PlayerId);
                }
                // The openers used positions 0 and 1, so the first wicket brings in position 2,
                // the second position 3, and so on. Positions are read from battingLineUp, which
                // BatsmanSelection refreshes from the helper.
                nextIndexToPick++;
                uiController.UpdateStriker(uiDataGenerator.GetActorsThisBall(strikingBatsman, nonStrikingBatsman, bowler));
            }

            // decide batsman swap
            if (WillSwapBatsmanForOddRun(ballResult.run))
            {
                
                SwapBatsman(ref strikingBatsman, ref nonStrikingBatsman);
            }

            // decide overend
            if (IsOverDone())
            {
                yield return StartCoroutine(OverEndRoutine());
            }           

            if (simUIActivated)
            {
                // The simulation speed delay applies only while the simulation view is visible,
                // not between minigame balls.
                yield return new WaitForSeconds(simSpeed);
            }
        }
        InningsEndAchivements();
        ProcessInningsEnd();
    }

    /// <summary>
    /// Shows the selection screen, priced at the current energy cost. A manual pick is recorded in
    /// config, so WillPlayBattingMinigame later sends that batsman to the minigame, and energy is
    /// charged. The lineup is then re-read from the helper so later replacements follow the user's
    /// choice.
    /// </summary>
    private IEnumerator BatsmanSelection(bool strikerSelection = false)
    {
        BackButtonController.backController.AddSubscriber(this);
        yield return StartCoroutine(uiController.BatsmanSelectionRoutine(selectionDataGenerator.GetNextBatsmanSelectionConfig(playingEnergyCost), strikerSelection));
        NextPlayerResult selectionResult = uiController.GetNextPlayerSelectionResult();
        if (!selectionResult.isAutoSim)
        {
            config.SetPlayerToPlay(selectionResult.playerId);
            ReduceEnergyForManualPlay();
        }
        selectionDataGenerator.BatsmanSelected(selectionResult.playerId);
        battingLineUp = selectionDataGenerator.GetUpdatedLineup();
    }

    private void ReduceEnergyForManualPlay()
    {
        // Charges the current cost, then raises it. Within an innings the first manual pick costs
        // 0, the second 1 and the third 2, until SimulateInnings resets it.
        GameController.Controller().GetPlayerEnergy().CurrentEnergy = GameController.Controller().GetPlayerEnergy().CurrentEnergy - playingEnergyCost;
        NewHud.GetHud().UpdateInventoryPanel();
        playingEnergyCost++;
    }

    private IEnumerator BowlerSelection()
    {
        BackButtonController.backController.AddSubscriber(this);
        yield return StartCoroutine(uiController.BowlerSelectionRoutine(selectionDataGenerator.GetBowlerSelectionConfig(bowlingSelectionDoneForOver, playingEnergyCost, bowlingScoreCard)));
        NextPlayerResult selectionResult = uiController.GetNextPlayerSelectionResult();
        if (!selectionResult.isAutoSim)
        {
            ReduceEnergyForManualPlay();
        }
        // Only a manual pick makes the user bowl this over in the minigame; an auto pick still
        // sets the bowler but leaves the over to simulation.
        isBowlingThisOver = !selectionResult.isAutoSim;
        bowler = playerManager.getPlayer(selectionResult.playerId);
        selectionDataGenerator.BowlerSelected(selectionResult.playerId);
        ScoreCard.BowlingSCEntry entry = bowlingScoreCard.getEntry(selectionResult.playerId);
        // A bowler gets a scorecard row only on their first over, so returning bowlers keep their
        // existing figures.
        if(entry == null)
        {
            bowlingScoreCard.AddNewEntry(selectionResult.playerId);
        }
    }

    private void ProcessInningsEnd()
    {
        // Batting stats and rewards are counted only when the user's team batted; otherwise the
        // bowling minigame rewards are collected.
        if (battingTeam.TeamId == playerTeam.TeamId)
        {
            UpdateGamePlayerPerformance(battingScoreCard);
        }
        else
        {
            UpdatedBowlingReward();
        }

        // The innings summary goes to the home or away side depending on which team batted.
        if (GameController.Controller().GamerMatch().Match.HomeTeamId == battingTeam.TeamId)
        {
            UpdateHomeInningsSummary();
        }
        else
        {
            UpdateAwayInningsSummary();
        }
    }
    /// <summary>
    /// Runs at each over boundary, with strike changed, the user's bowling history updated, the
    /// next bowler chosen and the over marked as handled.
    /// </summary>
    private IEnumerator OverEndRoutine()
    {
        SwapBatsman(ref strikingBatsman, ref nonStrikingBatsman);
        uiController.HideBowler();
        if (isBowlingThisOver)
        {
            // A full over of 6 balls is always credited, whatever the extras. The per-over
            // counters are cleared after they are added, ready for the next over.
            gamePlayer.BowlingHistory.Ball = gamePlayer.BowlingHistory.Ball + 6;
            gamePlayer.BowlingHistory.Run = gamePlayer.BowlingHistory.Run + runGivenLastOver;
            gamePlayer.BowlingHistory.Wicket = gamePlayer.BowlingHistory.Wicket + wicketTakenLastOver;
            // event for wickets taken
            GameController.Controller().DataManager.EventManager.EventCompleted(Event.Out, wicketTakenLastOver);
            runGivenLastOver = 0;
            wicketTakenLastOver = 0;
        }
        // Cleared so the next over is simulated unless BowlerSelection picks a manual bowler
        // again.
        isBowlingThisOver = false;
        simCamera.enabled = true;
        if (!simUIActivated)
        {
            uiController.MoveToSim();
        }
        if (bowlingTeam.TeamId == playerTeam.TeamId)
        {
            // bowlingSelectionDoneForOver is still 0 at the end of the first over, so this coach
            // prompt appears only then.
            if (bowlingSelectionDoneForOver == 0)
            {
                yield return StartCoroutine(guidedUi.CoachEntryContinueBowlingInnings());
            }
            if (!autoLineupSelection)
            {
                guidedUi.MinigameStarts();
                yield return StartCoroutine(BowlerSelection());
                guidedUi.MinigameEnds();
            }
            else
            {
                uiController.MoveToSim();
                PlayerTeamBowlerSelectionAuto();
            }
            
        }
        else
        {
            OpponentTeamBowlerSelection();
        }

        // Records the just-finished over, for example 2 after 12 balls, so IsOverDone stays false
        // until the next multiple of six.
        bowlingSelectionDoneForOver = battingScoreCard.TotalBall / 6;
        yield return Waitings.WAIT_ONE;
        // The next striker is shown only if overs remain in the 20-over innings.
        if(bowlingSelectionDoneForOver < 20)
        {
            uiController.UpdateStriker(uiDataGenerator.GetActorsThisBall(strikingBatsman, nonStrikingBatsman, bowler));
            yield return Waitings.WAIT_ONE;
        }
    }

    /// <summary>
    /// Auto mode takes the helper's suggested bowler at zero energy cost and leaves the over to
    /// simulation.
    /// </summary>
    private void PlayerTeamBowlerSelectionAuto()
    {
        NextPlayerData nextPlayerData = selectionDataGenerator.GetBowlerSelectionConfig(bowlingSelectionDoneForOver, 0, bowlingScoreCard);
        bowler = playerManager.getPlayer(nextPlayerData.selectedPlayer.player.PlayerId);
        selectionDataGenerator.BowlerSelected(bowler.PlayerId);
        isBowlingThisOver = false;
        if (bowlingScoreCard.getEntry(bowler.PlayerId) == null)
        {
            bowlingScoreCard.AddNewEntry(bowler.PlayerId);
        }
    }

    private void OpponentTeamBowlerSelection()
    {
        // The over number indexes the opponent's spell list; for example, 42 balls gives over 7.
        // isNewBowler decides whether a scorecard row is needed.
        int playerNumeber = battingScoreCard.TotalBall / 6;
        if (playerNumeber < 20)
        {
            bowler = playerManager.getPlayer(bowlinglineup[playerNumeber]);
            if (isNewBowler(playerNumeber))
            {
                bowlingScoreCard.AddNewEntry(bowler.PlayerId);
            }
        }
    }

    /// <summary>
    /// Callback from the minigame: the stored result is what UpdateDataAfterBall uses, and clearing
    /// the flag ends SimulateInnings' wait loop.
    /// </summary>
    public void BattingMinigameCompleted(BallResult ballResult)
    {
        minigameGoingOn = false;
        this.ballResult = ballResult;
    }

    public void PlayingWithNextPlayer()
    {
        
    }

    public int NextPlayerEnergyCostToPlay()
    {
        return playingEnergyCost;
    }

    /// <summary>
    /// Tells the minigame whether to stay open for the next ball. A result of -1 leaves the
    /// minigame. An even score keeps the same striker, so it stays. An odd score swaps ends, so it
    /// stays only if the non-striker is one of the user's chosen players.
    /// </summary>
    public bool willRemainAtMinigame(int ballScore)
    {
        if(ballScore == -1)
        {
            return false;
        } else if(ballScore % 2 == 0)
        {
            return true;
        } else
        {
            if (config.IsPlayerToPlayWith(nonStrikingBatsman.PlayerId))
            {
                return true;
            } else
            {
                return false;
            }
        }
    }

    public void SetSimSpeed(float simSpeed)
    {
        this.simSpeed = simSpeed;
    }

    public void SetLineupMode(bool isAuto)
    {
        autoLineupSelection = isAuto;
    }

    /// <summary>
    /// The value is read by GetBallScore on each simulated ball, where 50 means no change.
    /// </summary>
    public void SetAggressionValue(int aggressionValue)
    {
        this.aggressionValue = aggressionValue;
    }

    public ScoreCardInfo GetScoreCardInfo() {
        // Rebuilds the batsman list from the current lineup. It relies on
        // PopulateBatsmanBowlerPlayerList having created the list and bestBowlers for this
        // innings.
        batsmanPlayers.Clear();
        for (int i = 0; i < battingLineUp.Count; i++) { 
            batsmanPlayers.Add(playerManager.getPlayer(battingLineUp[i]));
        }
        return uiDataGenerator.GetScoreCardInfo(batsmanPlayers, bestBowlers);
    }

    private void PopulateBatsmanBowlerPlayerList()
    {
        // GetRange(0, 7) needs at least seven players in the sorted list, or it throws.
        bestBowlers = playerManager.sortedTeamPlayersByBowlingRating(bowlingTeam.BattingLineUp).GetRange(0,7);
        batsmanPlayers = new List<IPlayer>();
        for (int i = 0; i < battingLineUp.Count; i++)
        {
            batsmanPlayers.Add(playerManager.getPlayer(battingLineUp[i]));
        }
    }

    private void InningsEndAchivements()
    {

        // Innings achievements apply only to the user's batting innings; with no wickets lost, the
        // balls played count as the opening partnership's length.
        if (battingTeam.TeamId == controller.DataManager.GamePlayer.TeamId)
        {
            int singleRun = battingScoreCard.TotalRun;
            int wicketGone = battingScoreCard.WicketGone;
            int ballPlayed = battingScoreCard.TotalBall;

            achievementController.SingleInningsRun(singleRun);

            if (wicketGone == 0)
            {
                achievementController.OpenningPartnerShipDuration(ballPlayed);
            }
        }
    }

    private void MatchEndAchivements()
    {
        // Runs after the second innings, so battingTeam is the team that batted second. A user win
        // while chasing counts wickets in hand, for example 10 - 4 = 6. A user win while defending
        // counts the run margin, for example 160 - 140 = 20.
        if (battingTeam.TeamId == controller.DataManager.GamePlayer.TeamId)
        {
            if (config.matchReward.isWon)
            {
                int wicketInHand = 10 - battingScoreCard.WicketGone;
                achievementController.WinningByWicketInHand(wicketInHand);
            }
        }
        else
        {
            if (config.matchReward.isWon)
            {
                int runDifference = firstInningsBattingScoreCard.TotalRun - battingScoreCard.TotalRun;
                achievementController.WinningByRunDifference(runDifference);
            }
        }
    }

    public void BackPressed()
    {
        // Back presses only show a toast; the match screen cannot be left this way.
        ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
    }

    void OnApplicationPause(bool paused)
    {
        // Saves the player and central timer when the app is paused and reloads them when it
        // resumes.
        if (paused)
        {
            GameController.Controller().DataManager.SaveGamePlayer();
            GameController.Controller().DataManager.SaveCentralTimer();
        } else
        {
            GameController.Controller().DataManager.LoadCentralTimer();
            GameController.Controller().DataManager.LoadGamePlayer();
        }
    }
}
