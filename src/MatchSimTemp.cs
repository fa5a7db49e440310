/*
 * Plays one twenty-over match between the user's team and its fixture opponent, ball by ball, as a
 * coroutine started from Start. SimulateMatch sets up both innings in turn, and SimulateInnings
 * loops over deliveries. Each ball is either drawn from a run distribution or handed to the
 * batting minigame, and the loop waits until BattingMinigameCompleted returns the result. Each
 * innings writes into its own pair of batting and bowling score cards through the shared
 * battingScoreCard and bowlingScoreCard fields. Those cards then feed the match summaries, team
 * standings, player history, rewards and achievements. UI calls such as SetSimSpeed, SetLineupMode
 * and SetAggressionValue change fields that the running coroutines read on later balls.
 */
using System.Collections;
using System.Collections.Generic;
using ScoreCard;
using Simulation;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// State is shared between the coroutines and the minigame callbacks. strikingBatsman,
/// nonStrikingBatsman, bowler and ballResult describe the current delivery and must be set before
/// GenerateMinigameInput, UpdateDataAfterBall or the UI updates read them.
/// </summary>
public class MatchSimTemp : MonoBehaviour, MatchSim, IMatchSimUiUser, IBackButtonSubscriber
{
	public GUISkin bal;

	/// <summary>
	/// Index of the over whose bowler has already been chosen, so IsOverDone does not fire twice at
	/// the same ball count. It starts at -1, is set to 0 at each innings start, and is set to
	/// TotalBall / 6 after each over end.
	/// </summary>
	private int bowlingSelectionDoneForOver = -1;

	/// <summary>
	/// Seconds waited between balls while the sim view is shown; it is also reported in the
	/// end-of-match analytics.
	/// </summary>
	private float simSpeed = 0.2f;

	public bool simUIActivated = true;

	private GameController controller;

	private IAudioController audioController;

	private IEventManager eventManager;

	private PaintJersey paintJersey;

	private BallResultGenerator resultGenerator;

	private MatchReward matchReward;

	private IAchievementController achievementController;

	private CoreData.ITeamManager teamManager;

	private CoreData.IPlayerManager playerManager;

	private CoreData.GamePlayer gamePlayer;

	private MatchConfig config;

	private LineupHelper selectionDataGenerator;

	private MatchSimUIDataGenerator uiDataGenerator;

	private BattingMinigame battingMinigame;

	private CoreData.ITeam playerTeam;

	private CoreData.ITeam opponentTeam;

	private CoreData.ITeam battingTeam;

	private CoreData.ITeam bowlingTeam;

	private CoreData.ITeam gamePlayerTeam;

	/// <summary>
	/// Player ids in batting order. After each manual pick it is replaced by the reordered lineup
	/// from the selection helper, so later index reads follow the user's choices.
	/// </summary>
	private List<int> battingLineUp;

	/// <summary>
	/// One bowler id per over, for 20 overs, rebuilt at the start of each innings.
	/// </summary>
	private List<int> bowlinglineup;

	private List<CoreData.IPlayer> bestBowlers;

	private List<CoreData.IPlayer> batsmanPlayers;

	private int[,] bowlingSpell;

	private CoreData.IPlayer strikingBatsman;

	private CoreData.IPlayer nonStrikingBatsman;

	private CoreData.IPlayer bowler;

	private ScoreCard.BattingScoreCard firstInningsBattingScoreCard;

	private ScoreCard.BowlingScoreCard firstInningsBowlingScoreCard;

	private ScoreCard.BattingScoreCard secondInningsBattingScoreCard;

	private ScoreCard.BowlingScoreCard secondInningsBowlingScoreCard;

	/// <summary>
	/// Points at the first-innings cards, then at the second-innings cards; every per-ball update
	/// goes through this field and bowlingScoreCard.
	/// </summary>
	private ScoreCard.BattingScoreCard battingScoreCard;

	private ScoreCard.BowlingScoreCard bowlingScoreCard;

	private bool firstInningsDone;

	/// <summary>
	/// First-innings batting total; the chase target is this value plus one.
	/// </summary>
	private int runOfFirstInnings;

	private bool userTeamBatting;

	private bool userTeamBowling;

	/// <summary>
	/// True only when the user picked this over's bowler by hand. It turns on the bowling minigame
	/// and the per-over bowling history tallies.
	/// </summary>
	private bool isBowlingThisOver;

	private BallResult ballResult;

	/// <summary>
	/// Runs and wickets from the user's hand-picked over; OverEndRoutine adds them to the user's
	/// bowling history and then clears them.
	/// </summary>
	private int runGivenLastOver;

	private int wicketTakenLastOver;

	private int timesAutoPlay;

	private int timesManualPlay;

	/// <summary>
	/// Energy charged for the next manual pick. It is reset to 0 at each innings start and goes up
	/// by one after each manual pick.
	/// </summary>
	private int playingEnergyCost;

	/// <summary>
	/// Aggression from the UI. At 50, GetBallScore leaves the rates unchanged; higher values raise
	/// them and lower values cut them.
	/// </summary>
	private int aggressionValue;

	/// <summary>
	/// Polled by SimulateInnings while a minigame ball is in play; BattingMinigameCompleted clears
	/// it.
	/// </summary>
	private bool minigameGoingOn;

	/// <summary>
	/// When true, the user team's next batsman and bowler are picked without showing the selection
	/// screens.
	/// </summary>
	private bool autoLineupSelection;

	private bool isFaaast;

	public bool IsDebugMode;

	public NewMatchSimUI uiController;

	public GameObject minigameObejct;

	public Camera simCamera;

	public CountryData countryData;

	public OpenningCutScene openningCutScene;

	public Animator helpButtonMG;

	public Animator helpButtonMS;

	private Button hudHelp;

	/// <summary>
	/// Builds the helpers that need no other controller. minigameObejct must carry a
	/// BattingMinigame component, or GetComponent leaves battingMinigame null and every minigame
	/// call later fails.
	/// </summary>
	private void Awake()
	{
		userTeamBatting = (userTeamBowling = false);
		bowlinglineup = new List<int>();
		audioController = AudioController.GetAudioController();
		audioController.PlayMinigameBackground();
		paintJersey = GetComponent<PaintJersey>();
		resultGenerator = new BallResultGenerator();
		matchReward = new MatchReward();
		selectionDataGenerator = new LineupHelper();
		battingMinigame = minigameObejct.GetComponent<BattingMinigame>();
	}

	/// <summary>
	/// The order matters. The managers must be cached before InitScoreCards, which builds the cards
	/// with playerManager, and before the UI data generator, which takes teamManager. config must
	/// be set before SimulateMatch starts reading it.
	/// </summary>
	private void Start()
	{
		controller = GameController.Controller();
		BackButtonController.backController.AddSubscriber(this);
		InitManagersAndControllers();
		InitScoreCards();
		hudHelp = NewHud.GetHud().helpButton;
		SetGameResolution();
		// A sleep timeout of -1 keeps the device screen from dimming during the match.
		Screen.sleepTimeout = -1;
		SimUtility.InitRunsPercentile();
		uiDataGenerator = new MatchSimUIDataGenerator(teamManager, countryData);
		config = controller.DataManager.MatchConfig;
		this.uiController.InitMatchSimUI(this);
		gamePlayerTeam = controller.DataManager.TeamManager.getTeam(controller.DataManager.GamePlayer.TeamId);
		CheckHelpButtonAvalability();
		StartCoroutine(SimulateMatch());
	}

	private void CheckHelpButtonAvalability()
	{
		// Help animations stay on while the user's team has played fewer than four matches, so for
		// counts 0 to 3.
		if (gamePlayerTeam.NumberOfMatches < 4)
		{
			helpButtonMG.SetBool("help", value: true);
			helpButtonMS.SetBool("help", value: true);
		}
		else
		{
			helpButtonMG.SetBool("help", value: false);
			helpButtonMS.SetBool("help", value: false);
		}
	}

	/// <summary>
	/// Picks one of three fixed 16:9 resolutions from the controller's quality flags, checked low,
	/// then mid, then high. If none is set, it falls back to the native resolution.
	/// </summary>
	private void SetGameResolution()
	{
		if (controller.isGameResLow)
		{
			Screen.SetResolution(854, 480, fullscreen: true);
		}
		else if (controller.isGameResMid)
		{
			Screen.SetResolution(1280, 720, fullscreen: true);
		}
		else if (controller.isGameResHigh)
		{
			Screen.SetResolution(1920, 1080, fullscreen: true);
		}
		else
		{
			Resolution nativeResolution = controller.GetNativeResolution();
			Screen.SetResolution(nativeResolution.width, controller.GetNativeResolution().height, fullscreen: true);
		}
	}

	private void SendMatchStartAnalytics()
	{
		MatchStartData matchStartData = default(MatchStartData);
		CoreData.FixtureManager fixtureManager = GameController.Controller().DataManager.FixtureManager;
		matchStartData.matchNumber = fixtureManager.GetCurrentWeek();
		matchStartData.leagueId = gamePlayer.LeagueLevel.ToString();
		matchStartData.playerTeam = playerTeam.Name;
		matchStartData.opponentTeam = opponentTeam.Name;
		FirebaseAnalytics.MatchStarted(matchStartData);
	}

	private void SendMatchEndAnalytics()
	{
		MatchEndData matchEndData = default(MatchEndData);
		CoreData.FixtureManager fixtureManager = GameController.Controller().DataManager.FixtureManager;
		matchEndData.matchNumber = fixtureManager.GetCurrentWeek();
		matchEndData.leagueId = gamePlayer.LeagueLevel.ToString();
		matchEndData.playerTeam = playerTeam.Name;
		matchEndData.opponentTeam = opponentTeam.Name;
		matchEndData.timesAutoPlay = timesAutoPlay;
		matchEndData.timesManualPlay = timesManualPlay;
		// The balance sent is the current coin total plus this match's bonus from TotalBonus.
		matchEndData.accBalance = controller.DataManager.GamePlayer.Inventory.TotalCoin + TotalBonus(matchReward);
		matchEndData.earned = TotalBonus(matchReward);
		FirebaseAnalytics.MatchEnded(matchEndData, simSpeed, aggressionValue, matchReward.isWon);
	}

	/// <summary>
	/// Adds the league's win or loss bonus to per-event amounts: 2 per four, 4 per six, 10 per
	/// fifty, 15 per hundred, 5 per combo, 1 per dot ball and 5 per wicket. For example, a win with
	/// a bonus B, three fours, two sixes and one fifty gives B + 6 + 8 + 10.
	/// </summary>
	private int TotalBonus(MatchReward items)
	{
		int value = controller.DataManager.SeasonEconomy.GetWinBonus(controller.DataManager.GamePlayer.LeagueLevel);
		int value2 = controller.DataManager.SeasonEconomy.GetLossBonus(controller.DataManager.GamePlayer.LeagueLevel);
		int num = 0;
		if (items.isWon)
		{
			num += value;
		}
		else
		{
			num += value2;
		}
		num += items.fours * 2;
		num += items.sixes * 4;
		num += items.fifties * 10;
		num += items.hundreds * 15;
		num += items.combos * 5;
		num += items.dotBall;
		return num + items.wicket * 5;
	}

	private void InitManagersAndControllers()
	{
		eventManager = controller.DataManager.EventManager;
		teamManager = controller.DataManager.TeamManager;
		playerManager = controller.DataManager.PlayerManager;
		achievementController = controller.DataManager.AchievementController;
		gamePlayer = controller.DataManager.GamePlayer;
	}

	/// <summary>
	/// Needs playerManager, so it must run after InitManagersAndControllers.
	/// </summary>
	private void InitScoreCards()
	{
		firstInningsBattingScoreCard = new ScoreCard.BattingScoreCard(playerManager);
		firstInningsBowlingScoreCard = new ScoreCard.BowlingScoreCard(playerManager);
		secondInningsBattingScoreCard = new ScoreCard.BattingScoreCard(playerManager);
		secondInningsBowlingScoreCard = new ScoreCard.BowlingScoreCard(playerManager);
	}

	/// <summary>
	/// Sets playerTeam and opponentTeam from the fixture's home and away ids. It then records
	/// IsHomeBattingFirst, which is true exactly when "user is home" equals WillBatFirst. For
	/// example, a user playing away who bats first gives false.
	/// </summary>
	private void FindOutTeams()
	{
		int homeTeamId = GameController.Controller().GamerMatch().Match.HomeTeamId;
		int awayTeamId = GameController.Controller().GamerMatch().Match.AwayTeamId;
		if (homeTeamId == gamePlayer.TeamId)
		{
			playerTeam = teamManager.getTeam(homeTeamId);
			opponentTeam = teamManager.getTeam(awayTeamId);
		}
		else
		{
			playerTeam = teamManager.getTeam(awayTeamId);
			opponentTeam = teamManager.getTeam(homeTeamId);
		}
		if (config.WillBatFirst)
		{
			if (homeTeamId == gamePlayer.TeamId)
			{
				GameController.Controller().GamerMatch().Match.IsHomeBattingFirst = true;
			}
			else
			{
				GameController.Controller().GamerMatch().Match.IsHomeBattingFirst = false;
			}
		}
		else if (homeTeamId == gamePlayer.TeamId)
		{
			GameController.Controller().GamerMatch().Match.IsHomeBattingFirst = false;
		}
		else
		{
			GameController.Controller().GamerMatch().Match.IsHomeBattingFirst = true;
		}
	}

	/// <summary>
	/// DecideSecondInnings mirrors this method, so the side that bowls first always bats second.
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
	/// The user's own jersey colour goes on whichever role the user's team has this innings, and
	/// the opponent's country colour goes on the other role.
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

	/// <summary>
	/// Must run after DoMatchEnding, which sets matchReward.isWon, and after both innings, since it
	/// pushes all four cards' stats to the players.
	/// </summary>
	private void ProcessSimulationEnding()
	{
		controller.DataManager.MatchConfig.innings1Bat = firstInningsBattingScoreCard;
		controller.DataManager.MatchConfig.innings2Bat = secondInningsBattingScoreCard;
		controller.DataManager.MatchConfig.innings1Bowl = firstInningsBowlingScoreCard;
		controller.DataManager.MatchConfig.innings2Bowl = secondInningsBowlingScoreCard;
		firstInningsBattingScoreCard.UpdatePlayerStats();
		firstInningsBowlingScoreCard.UpdatePlayerStats();
		secondInningsBattingScoreCard.UpdatePlayerStats();
		secondInningsBowlingScoreCard.UpdatePlayerStats();
		// MatchEndAchivements, called next, checks config.matchReward.isWon.
		controller.DataManager.MatchConfig.matchReward = matchReward;
		MatchEndAchivements();
		achievementController.CheckAchievementCompletion();
		controller.GoToMatchResult();
	}

	/// <summary>
	/// Decides the winner from the home and away innings summaries. The &gt;= check gives equal
	/// runs to the home side, and num is 1 only in that tie case; it is added to the home side's
	/// run in matchEnd. The winner gets 3 points and a win, the loser gets a loss, and both teams'
	/// match counts go up by one.
	/// </summary>
	private void DoMatchEnding()
	{
		GameController.Controller().DataManager.EventManager.EventCompleted(CoreData.Event.MatchPlayed, 1);
		MatchEnd matchEnd = default(MatchEnd);
		int num = ((GameController.Controller().GamerMatch().Match.HomeInningsSummary.Run == GameController.Controller().GamerMatch().Match.AwayInningsSummary.Run) ? 1 : 0);
		if (GameController.Controller().GamerMatch().Match.HomeInningsSummary.Run >= GameController.Controller().GamerMatch().Match.AwayInningsSummary.Run)
		{
			GameController.Controller().GamerMatch().Match.SetIsHomeTeamWon();
			if (GameController.Controller().GamerMatch().Match.HomeTeamId == gamePlayer.TeamId)
			{
				matchReward.isWon = true;
				matchEnd.win = true;
				matchEnd.playerRun = GameController.Controller().GamerMatch().Match.HomeInningsSummary.Run + num;
				matchEnd.playerWicket = GameController.Controller().GamerMatch().Match.HomeInningsSummary.WicketGone;
				matchEnd.playerBall = GameController.Controller().GamerMatch().Match.HomeInningsSummary.BallPlayed;
				matchEnd.opponentRun = GameController.Controller().GamerMatch().Match.AwayInningsSummary.Run;
				matchEnd.opponentWicket = GameController.Controller().GamerMatch().Match.AwayInningsSummary.WicketGone;
				matchEnd.opponentBall = GameController.Controller().GamerMatch().Match.AwayInningsSummary.BallPlayed;
				GameController.Controller().DataManager.EventManager.EventCompleted(CoreData.Event.Win, 1);
				// The home side won, so it won batting first only if it batted first.
				if (GameController.Controller().GamerMatch().Match.IsHomeBattingFirst)
				{
					GameController.Controller().DataManager.EventManager.EventCompleted(CoreData.Event.WonByBattingFirst, 1);
				}
				else
				{
					GameController.Controller().DataManager.EventManager.EventCompleted(CoreData.Event.WonByBowlingFirst, 1);
				}
			}
			else
			{
				matchReward.isWon = false;
				matchEnd.win = false;
				matchEnd.playerRun = GameController.Controller().GamerMatch().Match.AwayInningsSummary.Run;
				matchEnd.playerWicket = GameController.Controller().GamerMatch().Match.AwayInningsSummary.WicketGone;
				matchEnd.playerBall = GameController.Controller().GamerMatch().Match.AwayInningsSummary.BallPlayed;
				matchEnd.opponentRun = GameController.Controller().GamerMatch().Match.HomeInningsSummary.Run + num;
				matchEnd.opponentWicket = GameController.Controller().GamerMatch().Match.HomeInningsSummary.WicketGone;
				matchEnd.opponentBall = GameController.Controller().GamerMatch().Match.HomeInningsSummary.BallPlayed;
				GameController.Controller().DataManager.EventManager.EventCompleted(CoreData.Event.Defeated, 1);
			}
			controller.DataManager.TeamManager.getTeam(GameController.Controller().GamerMatch().Match.HomeTeamId).Points += 3;
			controller.DataManager.TeamManager.getTeam(GameController.Controller().GamerMatch().Match.HomeTeamId).NumberOfWins++;
			controller.DataManager.TeamManager.getTeam(GameController.Controller().GamerMatch().Match.AwayTeamId).NumberOfLoss++;
		}
		else
		{
			GameController.Controller().GamerMatch().Match.IsHomeTeamWon = false;
			if (GameController.Controller().GamerMatch().Match.AwayTeamId == gamePlayer.TeamId)
			{
				matchReward.isWon = true;
				matchEnd.win = true;
				matchEnd.playerRun = GameController.Controller().GamerMatch().Match.AwayInningsSummary.Run + num;
				matchEnd.playerWicket = GameController.Controller().GamerMatch().Match.AwayInningsSummary.WicketGone;
				matchEnd.playerBall = GameController.Controller().GamerMatch().Match.AwayInningsSummary.BallPlayed;
				matchEnd.opponentRun = GameController.Controller().GamerMatch().Match.HomeInningsSummary.Run;
				matchEnd.opponentWicket = GameController.Controller().GamerMatch().Match.HomeInningsSummary.WicketGone;
				matchEnd.opponentBall = GameController.Controller().GamerMatch().Match.HomeInningsSummary.BallPlayed;
				GameController.Controller().DataManager.EventManager.EventCompleted(CoreData.Event.Win, 1);
				// The away side won, and it batted first exactly when the home side did not.
				if (!GameController.Controller().GamerMatch().Match.IsHomeBattingFirst)
				{
					GameController.Controller().DataManager.EventManager.EventCompleted(CoreData.Event.WonByBattingFirst, 1);
				}
				else
				{
					GameController.Controller().DataManager.EventManager.EventCompleted(CoreData.Event.WonByBowlingFirst, 1);
				}
			}
			else
			{
				matchReward.isWon = false;
				matchEnd.win = false;
				matchEnd.playerRun = GameController.Controller().GamerMatch().Match.HomeInningsSummary.Run;
				matchEnd.playerWicket = GameController.Controller().GamerMatch().Match.HomeInningsSummary.WicketGone;
				matchEnd.playerBall = GameController.Controller().GamerMatch().Match.HomeInningsSummary.BallPlayed;
				matchEnd.opponentRun = GameController.Controller().GamerMatch().Match.AwayInningsSummary.Run + num;
				matchEnd.opponentWicket = GameController.Controller().GamerMatch().Match.AwayInningsSummary.WicketGone;
				matchEnd.opponentBall = GameController.Controller().GamerMatch().Match.AwayInningsSummary.BallPlayed;
				GameController.Controller().DataManager.EventManager.EventCompleted(CoreData.Event.Defeated, 1);
			}
			controller.DataManager.TeamManager.getTeam(GameController.Controller().GamerMatch().Match.AwayTeamId).Points += 3;
			controller.DataManager.TeamManager.getTeam(GameController.Controller().GamerMatch().Match.AwayTeamId).NumberOfWins++;
			controller.DataManager.TeamManager.getTeam(GameController.Controller().GamerMatch().Match.HomeTeamId).NumberOfLoss++;
		}
		controller.DataManager.TeamManager.getTeam(GameController.Controller().GamerMatch().Match.HomeTeamId).NumberOfMatches++;
		controller.DataManager.TeamManager.getTeam(GameController.Controller().GamerMatch().Match.AwayTeamId).NumberOfMatches++;
		controller.DataManager.MatchConfig.match = GameController.Controller().GamerMatch().Match;
		GameController.Controller().GamerMatch().Match.SetIsCompleted();
	}

	private bool WillPlayBattingMinigame()
	{
		// True when the striker is a player the user chose to play as in BatsmanSelection.
		return config.IsPlayerToPlayWith(strikingBatsman.PlayerId);
	}

	/// <summary>
	/// The bowling minigame runs only while the user's team bowls and the user picked this over's
	/// bowler by hand.
	/// </summary>
	private bool willPlayBowlingMinigame()
	{
		if (userTeamBowling)
		{
			return isBowlingThisOver;
		}
		return false;
	}

	/// <summary>
	/// Any hand other than RIGHT_HAND maps to LEFT. rbwSpeed is passed as a fixed 5 for every
	/// batsman.
	/// </summary>
	private Minigame.Batsman GetBatsman(CoreData.IPlayer player, ScoreCard.BattingSCEntry entry)
	{
		return new Minigame.Batsman
		{
			name = player.Name,
			batsmanType = ((player.PlayerHand != CoreData.PlayerHand.RIGHT_HAND) ? Minigame.PlayingHand.LEFT : Minigame.PlayingHand.RIGHT),
			ballFaced = entry.BallFaced,
			runTaken = entry.RunTaken,
			four = entry.NumOfFour,
			six = entry.NumOfSix,
			power = player.PlayerSkill.Power.SkillValue,
			contact = player.PlayerSkill.Contact.SkillValue,
			rbwSpeed = 5f
		};
	}

	/// <summary>
	/// Any bowler type other than PACER maps to SPINNER.
	/// </summary>
	private Minigame.Bowler GetBowler(CoreData.IPlayer player, ScoreCard.BowlingSCEntry entry)
	{
		Minigame.Bowler result = default(Minigame.Bowler);
		result.name = player.Name;
		result.bowlerType = ((player.BowlerType != CoreData.CoreBowlerType.PACER) ? Minigame.BowlerType.SPINNER : Minigame.BowlerType.PACER);
		result.ballDone = entry.BallDone;
		result.runGiven = entry.RunGiven;
		result.wicketTakens = entry.WicketTaken;
		result.stamina = player.PlayerSkill.Stamina.SkillValue;
		result.accuracy = player.PlayerSkill.Accuracy.SkillValue;
		return result;
	}

	/// <summary>
	/// Packs the current striker, non-striker, bowler and innings state for the minigame. In the
	/// player's first year, the user's side gets a boost: when batting, the striker gains 10 power
	/// and contact and the bowler loses 5 accuracy and stamina; when bowling, these are reversed.
	/// </summary>
	private MinigameInput GenerateMinigameInput(bool isBatting)
	{
		MinigameInput result = default(MinigameInput);
		result.countrySprite = SpriteManager.spriteManager.GetCountryFlag(battingTeam.CountryName);
		result.teamName = battingTeam.ShortName;
		result.striker = GetBatsman(strikingBatsman, battingScoreCard.getEntry(strikingBatsman.PlayerId));
		result.nonStriker = GetBatsman(nonStrikingBatsman, battingScoreCard.getEntry(nonStrikingBatsman.PlayerId));
		result.bowler = GetBowler(bowler, bowlingScoreCard.getEntry(bowler.PlayerId));
		result.isBattingMinigame = isBatting;
		Minigame.InningsInfo inningsInfo = default(Minigame.InningsInfo);
		inningsInfo.ballPlayed = battingScoreCard.TotalBall;
		inningsInfo.runCompleted = battingScoreCard.TotalRun;
		inningsInfo.wicketGone = battingScoreCard.WicketGone;
		if (firstInningsDone)
		{
			// A first innings of 150 gives a target of 151. A target of 0 marks the first innings,
			// where there is nothing to chase.
			inningsInfo.target = runOfFirstInnings + 1;
		}
		else
		{
			inningsInfo.target = 0;
		}
		// 120 balls means 20 overs of six legal deliveries, the same limit used by
		// IsAlloutOrOverGone and the innings loop.
		inningsInfo.totalBall = 120;
		result.inningsInfo = inningsInfo;
		if (gamePlayer.Year == 1)
		{
			if (isBatting)
			{
				result.striker.power += 10;
				result.striker.contact += 10;
				result.bowler.accuracy -= 5;
				result.bowler.stamina -= 5;
			}
			else
			{
				result.striker.power -= 5;
				result.striker.contact -= 5;
				result.bowler.accuracy += 10;
				result.bowler.stamina += 10;
			}
		}
		return result;
	}

	/// <summary>
	/// Scales the striker's career rates by aggression before building the distribution. With
	/// aggression 70, num is 20, so a strike rate of 120 becomes 144 and an average of 30 becomes
	/// 32.4. The user's batting side then gets the config modifiers plus 5 on each; the opponent
	/// loses its strike-rate modifier and 5 on each.
	/// </summary>
	private BallResult GetBallScore(float sR, float avg)
	{
		int num = aggressionValue - 50;
		sR += sR * (float)num / 100f;
		avg += avg * (float)num / 250f;
		if (userTeamBatting)
		{
			avg += config.averageModifier;
			sR += config.strikeRateModifier;
			avg += 5f;
			sR += 5f;
		}
		else
		{
			sR -= config.opponentSRModifier;
			avg -= 5f;
			sR -= 5f;
		}
		Dictionary<int, float> scoreDistribution = SimUtility.GetScoreDistribution(sR, avg);
		int selectedScore = SimUtility.SelectFromDistribution(scoreDistribution);
		// Negative picks are codes: -1 is a wicket, -2 a wide and -3 a no-ball. Any other value is
		// passed on as the run count.
		switch (selectedScore)
		{
		case -2:
			return resultGenerator.GenerateWideBall();
		case -3:
			return resultGenerator.GenerateNoBall();
		case -1:
			return resultGenerator.GenerateWicket();
		default:
			return resultGenerator.GenerateOtherwise(selectedScore);
		}
	}

	/// <summary>
	/// Writes the current ballResult into both innings cards, splitting legal deliveries by the
	/// kind of dismissal so that wickets are charged to the right player.
	/// </summary>
	private void UpdateDataAfterBall()
	{
		if (ballResult.isLegalDelivery)
		{
			// For a non-striker run out, the record given to the striker's and bowler's cards has
			// isWicket cleared, and the non-striker is marked out separately.
			if (ballResult.isWicket && ballResult.isNonstrikerOut)
			{
				BallResult ballResult = this.ballResult;
				ballResult.isWicket = false;
				battingScoreCard.UpdateRegularDelivery(strikingBatsman.PlayerId, ballResult);
				battingScoreCard.UpdateRunoutAsNonstriker(nonStrikingBatsman.PlayerId);
				bowlingScoreCard.UpdateRegularDelivery(bowler.PlayerId, ballResult);
			}
			else if (ballResult.isWicket && ballResult.isRunOut)
			{
				BallResult ballResult2 = this.ballResult;
				ballResult2.isWicket = false;
				bowlingScoreCard.UpdateRegularDelivery(bowler.PlayerId, ballResult2);
				battingScoreCard.UpdateRegularDelivery(strikingBatsman.PlayerId, this.ballResult);
			}
			else
			{
				bowlingScoreCard.UpdateRegularDelivery(bowler.PlayerId, this.ballResult);
				battingScoreCard.UpdateRegularDelivery(strikingBatsman.PlayerId, this.ballResult);
			}
		}
		else
		{
			bowlingScoreCard.UpdateIllegalDelivery(bowler.PlayerId, this.ballResult);
			battingScoreCard.UpdateIllegalDeliver(strikingBatsman.PlayerId, this.ballResult);
		}
		// Tallies the user's hand-picked over for OverEndRoutine; this counts illegal deliveries'
		// runs as well.
		if (isBowlingThisOver)
		{
			if (this.ballResult.isWicket)
			{
				wicketTakenLastOver++;
			}
			runGivenLastOver += this.ballResult.run;
		}
	}

	/// <summary>
	/// An over ends when the legal ball count is a multiple of six that has not been handled yet.
	/// At TotalBall 6 with the field at 0, it returns true; OverEndRoutine then sets the field to
	/// 1, so a wide bowled at TotalBall 6 does not trigger again. At TotalBall 0 the field is 0, so
	/// the innings start does not count.
	/// </summary>
	private bool IsOverDone()
	{
		if (battingScoreCard.TotalBall % 6 == 0)
		{
			return bowlingSelectionDoneForOver != battingScoreCard.TotalBall / 6;
		}
		return false;
	}

	/// <summary>
	/// Reduces to "all out or 120 balls, or a second innings that has passed the first total". For
	/// example, after a first innings of 150, the chase stops as soon as TotalRun reaches 151.
	/// </summary>
	private bool IsInningscomplete()
	{
		if ((firstInningsDone || !IsAlloutOrOverGone()) && (!firstInningsDone || battingScoreCard.TotalRun <= runOfFirstInnings) && !IsAlloutOrOverGone())
		{
			return false;
		}
		return true;
	}

	private bool IsAlloutOrOverGone()
	{
		if (battingScoreCard.TotalBall != 120)
		{
			return battingScoreCard.WicketGone == 10;
		}
		return true;
	}

	private void SwapBatsman(ref CoreData.IPlayer a, ref CoreData.IPlayer b)
	{
		CoreData.IPlayer value = a;
		a = b;
		b = value;
	}

	private bool WillSwapBatsmanForOddRun(int run)
	{
		// Odd runs leave the batsmen at opposite ends, so the strike changes.
		return run % 2 == 1;
	}

	/// <summary>
	/// True when the id at index does not appear earlier in bowlinglineup. With a lineup of 3, 5,
	/// 3, index 2 gives false, so the bowler keeps a single score card entry.
	/// </summary>
	private bool isNewBowler(int index)
	{
		bool result = true;
		int num = bowlinglineup[index];
		for (int i = 0; i < index; i++)
		{
			if (bowlinglineup[i] == num)
			{
				result = false;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Adds each user-played batsman's innings to the game player's batting history and to this
	/// match's reward counts. Because of the else-if, a score of 100 or more counts only as a
	/// hundred and not also as a fifty. For example, 120 runs adds one hundred and no fifty.
	/// </summary>
	private void UpdateGamePlayerPerformance(ScoreCard.BattingScoreCard battingScoreCard)
	{
		List<int> playersPlayed = controller.DataManager.MatchConfig.getPlayersPlayed();
		for (int i = 0; i < playersPlayed.Count; i++)
		{
			ScoreCard.BattingSCEntry entry = battingScoreCard.getEntry(playersPlayed[i]);
			gamePlayer.BattingHistory.Innings++;
			gamePlayer.BattingHistory.Run += entry.RunTaken;
			gamePlayer.BattingHistory.Ball += entry.BallFaced;
			gamePlayer.BattingHistory.Fours += entry.NumOfFour;
			gamePlayer.BattingHistory.Sixs += entry.NumOfSix;
			matchReward.fours += entry.NumOfFour;
			matchReward.sixes += entry.NumOfSix;
			GameController.Controller().DataManager.EventManager.EventCompleted(CoreData.Event.Runs, entry.RunTaken);
			if (entry.RunTaken >= 100)
			{
				gamePlayer.BattingHistory.Hundreds++;
				matchReward.hundreds++;
				GameController.Controller().DataManager.EventManager.EventCompleted(CoreData.Event.Century, 1);
			}
			else if (entry.RunTaken >= 50)
			{
				gamePlayer.BattingHistory.Fifties++;
				matchReward.fifties++;
				GameController.Controller().DataManager.EventManager.EventCompleted(CoreData.Event.HalfCentury, 1);
			}
			if (entry.RunTaken > gamePlayer.BattingHistory.BestRun)
			{
				gamePlayer.BattingHistory.BestRun = entry.RunTaken;
				gamePlayer.BattingHistory.BallForBestRun = entry.BallFaced;
			}
		}
		// These events get the match's total fours and sixes, not per-player counts.
		GameController.Controller().DataManager.EventManager.EventCompletedIfGreater(CoreData.Event.Four, matchReward.fours);
		GameController.Controller().DataManager.EventManager.EventCompletedIfGreater(CoreData.Event.Six, matchReward.sixes);
		matchReward.combos += battingMinigame.GetCombos();
		gamePlayer.TotalCombo += battingMinigame.GetCombos();
	}

	private void UpdatedBowlingReward()
	{
		// Dots and wickets are assigned rather than added, while combos are added to what the
		// batting innings already gave.
		matchReward.dotBall = battingMinigame.GetNumberOfDots();
		matchReward.wicket = battingMinigame.GetNumberOfWicketTaken();
		matchReward.combos += battingMinigame.GetCombos();
		gamePlayer.TotalCombo += battingMinigame.GetCombos();
	}

	/// <summary>
	/// Copies the finished innings totals and both cards into the home side's summary;
	/// DoMatchEnding later compares these summaries.
	/// </summary>
	private void UpdateHomeInningsSummary()
	{
		GameController.Controller().GamerMatch().Match.HomeInningsSummary.Run = battingScoreCard.TotalRun;
		GameController.Controller().GamerMatch().Match.HomeInningsSummary.BallPlayed = battingScoreCard.TotalBall;
		GameController.Controller().GamerMatch().Match.HomeInningsSummary.WicketGone = battingScoreCard.WicketGone;
		GameController.Controller().GamerMatch().Match.HomeInningsSummary.BattingScoreCard = battingScoreCard;
		GameController.Controller().GamerMatch().Match.HomeInningsSummary.BowlingScoreCard = bowlingScoreCard;
	}

	private void UpdateAwayInningsSummary()
	{
		GameController.Controller().GamerMatch().Match.AwayInningsSummary.Run = battingScoreCard.TotalRun;
		GameController.Controller().GamerMatch().Match.AwayInningsSummary.BallPlayed = battingScoreCard.TotalBall;
		GameController.Controller().GamerMatch().Match.AwayInningsSummary.WicketGone = battingScoreCard.WicketGone;
		GameController.Controller().GamerMatch().Match.AwayInningsSummary.BattingScoreCard = battingScoreCard;
		GameController.Controller().GamerMatch().Match.AwayInningsSummary.BowlingScoreCard = bowlingScoreCard;
	}

	/// <summary>
	/// Turns the sim camera off while the walk-out scene plays and waits one frame before turning
	/// it back on.
	/// </summary>
	private IEnumerator OpenningCutScene()
	{
		simCamera.gameObject.SetActive(value: false);
		yield return StartCoroutine(openningCutScene.PlayersWalkingTowardsPitch());
		yield return Waitings.END_OF_FRAME;
		simCamera.gameObject.SetActive(value: true);
	}

	/// <summary>
	/// Runs the whole match in order: it sets up the teams and innings roles, plays the cut scene,
	/// plays the first innings, shows the break, swaps roles and cards, plays the second innings,
	/// then settles the result, rewards and analytics.
	/// </summary>
	private IEnumerator SimulateMatch()
	{
		FindOutTeams();
		SendMatchStartAnalytics();
		firstInningsDone = false;
		DecideFirstInnings();
		AssignJersey();
		yield return StartCoroutine(OpenningCutScene());
		battingScoreCard = firstInningsBattingScoreCard;
		bowlingScoreCard = firstInningsBowlingScoreCard;
		RGAnalyticsController.InMatchData(controller.DataManager.FixtureManager.GetCurrentWeek(), "Innings1_start");
		yield return StartCoroutine(SimulateInnings());
		RunTimeData.instance.cameraAnimManager.StopTransitionCamera();
		// Read before the cards are swapped, because battingScoreCard still points at the first
		// innings here.
		runOfFirstInnings = battingScoreCard.TotalRun;
		BackButtonController.backController.RemoveSubscriber();
		RGAnalyticsController.InMatchData(controller.DataManager.FixtureManager.GetCurrentWeek(), "Innings1_end");
		// GetScoreCardInfo relies on the player lists that SimulateInnings filled for the innings
		// just played.
		yield return StartCoroutine(uiController.InningsBreakRoutine(uiDataGenerator.GetInningsBreakInfo(GetScoreCardInfo(), runOfFirstInnings)));
		firstInningsDone = true;
		DecideSecondInnings();
		battingScoreCard = secondInningsBattingScoreCard;
		bowlingScoreCard = secondInningsBowlingScoreCard;
		RGAnalyticsController.InMatchData(controller.DataManager.FixtureManager.GetCurrentWeek(), "Innings2_start");
		yield return StartCoroutine(SimulateInnings());
		DoMatchEnding();
		RGAnalyticsController.InMatchData(controller.DataManager.FixtureManager.GetCurrentWeek(), "Innings2_end");
		ProcessSimulationEnding();
		// Restores normal time in case the debug fast mode in OnGUI was left on.
		Time.timeScale = 1f;
		SendMatchEndAnalytics();
		RunTimeData.instance.cameraAnimManager.StopTransitionCamera();
	}

	/// <summary>
	/// Averages the overall rating of the first 11 ids in the team's batting lineup; a lineup
	/// shorter than 11 throws on the index.
	/// </summary>
	private float GetAveragePlayerRatingOfTeam(CoreData.ITeam team)
	{
		int num = 0;
		for (int i = 0; i < 11; i++)
		{
			num += playerManager.getPlayer(team.BattingLineUp[i]).PlayerSkill.getOverallRating();
		}
		return (float)num / 11f;
	}

	/// <summary>
	/// Plays one innings. It first prepares the lineups and cards and lets the user pick openers or
	/// a bowler when it is the user's turn. Each pass of the loop then plays one delivery, updates
	/// the cards and UI, handles wickets and strike changes, and runs the over-end routine every
	/// six legal balls.
	/// </summary>
	private IEnumerator SimulateInnings()
	{
		IronSourceAdsController.AdsController.RequestInterstetialAds();
		float avgTeamRating = GetAveragePlayerRatingOfTeam(bowlingTeam);
		battingMinigame.SetFieldingTeamRating(avgTeamRating);
		// Each innings' manual picks start free again; see ReduceEnergyForManualPlay.
		playingEnergyCost = 0;
		uiDataGenerator.UpdateRefAtInningsStart(firstInningsDone, runOfFirstInnings, battingScoreCard, bowlingScoreCard);
		uiController.SettingAtStart(uiDataGenerator.GetInningsInfoAtStart(battingTeam, bowlingTeam, firstInningsDone, runOfFirstInnings));
		AssignJersey();
		FieldingTeamEntryCinematic();
		battingLineUp = battingTeam.BattingLineUp;
		bowlingSpell = controller.DataManager.TeamSelector.FindBowlingSpell(bowlingTeam);
		bowlinglineup.Clear();
		// Fills one bowler id per over for 20 overs from the spell table built for the bowling
		// side.
		for (int j = 0; j < 20; j++)
		{
			bowlinglineup.Add(bowlingSpell[j / 4, j % 2]);
		}
		// Every batsman gets a card entry up front, so getEntry later finds one for any lineup id.
		for (int k = 0; k < battingLineUp.Count; k++)
		{
			battingScoreCard.AddNewEntry(battingLineUp[k]);
		}
		selectionDataGenerator.Initiate(battingLineUp, bowlinglineup, bowlingTeam.BattingLineUp, playerManager);
		PopulateBatsmanBowlerPlayerList();
		// When the user bats, two picks choose the striker and then the non-striker. Each pick
		// reorders battingLineUp, which is why the openers are read from indexes 0 and 1
		// afterwards.
		if (battingTeam.TeamId == playerTeam.TeamId)
		{
			yield return StartCoroutine(BatsmanSelection(strikerSelection: true));
			yield return StartCoroutine(BatsmanSelection());
		}
		BatsmanEntryCinematic();
		if (bowlingTeam.TeamId == playerTeam.TeamId)
		{
			yield return StartCoroutine(BowlerSelection());
		}
		strikingBatsman = playerManager.getPlayer(battingLineUp[0]);
		nonStrikingBatsman = playerManager.getPlayer(battingLineUp[1]);
		int nextIndexToPick = 2;
		// Marks over 0 as already chosen, so IsOverDone stays false at TotalBall 0.
		bowlingSelectionDoneForOver = 0;
		// When the user bats, the opponent's first-over bowler comes from the precomputed spell.
		// When the user bowls, BowlerSelection above has already set bowler.
		if (battingTeam.TeamId == playerTeam.TeamId)
		{
			bowler = playerManager.getPlayer(bowlinglineup[0]);
			bowlingScoreCard.AddNewEntry(bowlinglineup[0]);
		}
		battingScoreCard.InningsStarted(strikingBatsman.PlayerId);
		battingScoreCard.InningsStarted(nonStrikingBatsman.PlayerId);
		// Stops at 120 legal balls or 10 wickets; IsInningscomplete inside the loop also ends a
		// successful chase.
		while (battingScoreCard.TotalBall < 120 && battingScoreCard.WicketGone < 10)
		{
			hudHelp.interactable = false;
			if (WillPlayBattingMinigame())
			{
				// When coming from the sim view, shows the new striker briefly before switching to
				// the minigame.
				if (simUIActivated)
				{
					uiController.UpdateStriker(uiDataGenerator.GetActorsThisBall(strikingBatsman, nonStrikingBatsman, bowler));
					yield return Waitings.WAIT_THREE;
				}
				minigameGoingOn = true;
				simUIActivated = false;
				BackButtonController.backController.AddBackSceneSuscriber();
				uiController.MoveToMinigame();
				yield return Waitings.WAIT_POINT_FIVE;
				simCamera.enabled = false;
				battingMinigame.StartMinigame(this, GenerateMinigameInput(isBatting: true));
				// Waits until BattingMinigameCompleted clears minigameGoingOn and stores this
				// ball's result in ballResult.
				while (minigameGoingOn)
				{
					yield return Waitings.WAIT_POINT_TWO;
				}
			}
			else if (willPlayBowlingMinigame())
			{
				minigameGoingOn = true;
				simUIActivated = false;
				BackButtonController.backController.AddBackSceneSuscriber();
				uiController.MoveToMinigame();
				yield return Waitings.WAIT_POINT_FIVE;
				simCamera.enabled = false;
				battingMinigame.StartMinigame(this, GenerateMinigameInput(isBatting: false));
				while (minigameGoingOn)
				{
					yield return Waitings.WAIT_POINT_TWO;
				}
			}
			else
			{
				// Returning from a minigame to a simulated ball restores the sim camera,
				// back-button handling and UI before the ball is drawn.
				if (!simUIActivated)
				{
					BackButtonController.backController.AddSubscriber(this);
					simCamera.enabled = true;
					uiController.MoveToSim();
					simUIActivated = true;
					yield return Waitings.WAIT_ONE;
				}
				hudHelp.interactable = true;
				uiController.UpdateStriker(uiDataGenerator.GetActorsThisBall(strikingBatsman, nonStrikingBatsman, bowler));
				ballResult = GetBallScore(strikingBatsman.BattingHistory.StrikeRate, strikingBatsman.BattingHistory.Average);
			}
			UpdateDataAfterBall();
			// When the minigame reports that the next ball will not stay in the minigame, the sim
			// view is restored now, so the wicket, over-end and delay steps below run in the sim
			// view.
			if (!battingMinigame.IsStayingInMinigame())
			{
				simCamera.enabled = true;
				simUIActivated = true;
				hudHelp.interactable = simUIActivated;
				BackButtonController.backController.AddBackSceneSuscriber();
				uiController.MoveToSim();
			}
			uiController.SettingInningsStatus(uiDataGenerator.GetBallEndInfo(ballResult, strikingBatsman, nonStrikingBatsman, bowler));
			// Boundaries get an extra pause in the sim view.
			if (simUIActivated && (ballResult.run == 6 || ballResult.run == 4))
			{
				yield return Waitings.WAIT_ONE;
			}
			// Checked before wicket handling, so no new batsman is brought in after the last
			// wicket or a winning run.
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
				// Tells the selection helper which of the user's batsmen is out, so it is no
				// longer offered.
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
				// A manual pick reorders battingLineUp, so battingLineUp[nextIndexToPick] below
				// reads the user's choice. In auto mode the next id in order is taken as is.
				if (!autoLineupSelection && battingTeam.TeamId == playerTeam.TeamId)
				{
					simCamera.enabled = true;
					yield return StartCoroutine(BatsmanSelection());
				}
				else if (battingTeam.TeamId == playerTeam.TeamId && autoLineupSelection)
				{
					selectionDataGenerator.BatsmanSelected(battingLineUp[nextIndexToPick]);
				}
				else
				{
					uiController.MoveToSim();
				}
				// The new batsman takes the dismissed player's end, so a non-striker run out
				// replaces the non-striker.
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
				// Openers used indexes 0 and 1, so the first replacement comes from index 2.
				nextIndexToPick++;
				uiController.UpdateStriker(uiDataGenerator.GetActorsThisBall(strikingBatsman, nonStrikingBatsman, bowler));
			}
			// The odd-run swap runs before the over-end swap. A single off the sixth ball swaps
			// twice, leaving the same batsman on strike for the next over.
			if (WillSwapBatsmanForOddRun(ballResult.run))
			{
				SwapBatsman(ref strikingBatsman, ref nonStrikingBatsman);
			}
			if (IsOverDone())
			{
				yield return StartCoroutine(OverEndRoutine());
			}
			if (simUIActivated)
			{
				yield return new WaitForSeconds(simSpeed);
			}
		}
		InningsEndAchivements();
		ProcessInningsEnd();
	}

	/// <summary>
	/// Shows the user's batsman picker and waits for a result. A manual pick makes that player the
	/// one played in the minigame and costs energy; an auto pick only counts toward the analytics.
	/// </summary>
	private IEnumerator BatsmanSelection(bool strikerSelection = false)
	{
		BackButtonController.backController.AddSubscriber(this);
		hudHelp.interactable = simUIActivated;
		yield return StartCoroutine(uiController.BatsmanSelectionRoutine(selectionDataGenerator.GetNextBatsmanSelectionConfig(playingEnergyCost), strikerSelection));
		NextPlayerResult selectionResult = uiController.GetNextPlayerSelectionResult();
		if (!selectionResult.isAutoSim)
		{
			config.SetPlayerToPlay(selectionResult.playerId);
			ReduceEnergyForManualPlay();
			timesManualPlay++;
		}
		else
		{
			timesAutoPlay++;
		}
		selectionDataGenerator.BatsmanSelected(selectionResult.playerId);
		// Takes the reordered lineup so that later index reads in SimulateInnings follow the pick.
		battingLineUp = selectionDataGenerator.GetUpdatedLineup();
	}

	/// <summary>
	/// Charges the current cost, then raises it. Three manual picks in one innings therefore cost
	/// 0, then 1, then 2.
	/// </summary>
	private void ReduceEnergyForManualPlay()
	{
		GameController.Controller().GetPlayerEnergy().CurrentEnergy -= playingEnergyCost;
		NewHud.GetHud().UpdateInventoryPanel();
		playingEnergyCost++;
	}

	/// <summary>
	/// Shows the user's bowler picker for the next over. isBowlingThisOver is set only on a manual
	/// pick, and a bowler's card entry is added the first time that bowler is chosen.
	/// </summary>
	private IEnumerator BowlerSelection()
	{
		BackButtonController.backController.AddSubscriber(this);
		hudHelp.interactable = simUIActivated;
		yield return StartCoroutine(uiController.BowlerSelectionRoutine(selectionDataGenerator.GetBowlerSelectionConfig(bowlingSelectionDoneForOver, playingEnergyCost, bowlingScoreCard)));
		NextPlayerResult selectionResult = uiController.GetNextPlayerSelectionResult();
		if (!selectionResult.isAutoSim)
		{
			ReduceEnergyForManualPlay();
			timesManualPlay++;
		}
		else
		{
			timesAutoPlay++;
		}
		isBowlingThisOver = !selectionResult.isAutoSim;
		bowler = playerManager.getPlayer(selectionResult.playerId);
		selectionDataGenerator.BowlerSelected(selectionResult.playerId);
		ScoreCard.BowlingSCEntry entry = bowlingScoreCard.getEntry(selectionResult.playerId);
		if (entry == null)
		{
			bowlingScoreCard.AddNewEntry(selectionResult.playerId);
		}
	}

	/// <summary>
	/// Sends the innings to the user's batting stats or bowling rewards, depending on who batted.
	/// It then stores the innings in the home or away summary by the batting team's id.
	/// </summary>
	private void ProcessInningsEnd()
	{
		if (battingTeam.TeamId == playerTeam.TeamId)
		{
			UpdateGamePlayerPerformance(battingScoreCard);
		}
		else
		{
			UpdatedBowlingReward();
		}
		if (GameController.Controller().GamerMatch().Match.HomeTeamId == battingTeam.TeamId)
		{
			UpdateHomeInningsSummary();
		}
		else
		{
			UpdateAwayInningsSummary();
		}
	}

	private IEnumerator OverEndRoutine()
	{
		// Batsmen change ends at every over end.
		SwapBatsman(ref strikingBatsman, ref nonStrikingBatsman);
		uiController.HideBowler();
		if (isBowlingThisOver)
		{
			// Counts a full six balls whatever the number of illegal deliveries in the over.
			// runGivenLastOver and wicketTakenLastOver are reset once added, so each over counts
			// only its own balls.
			gamePlayer.BowlingHistory.Ball += 6;
			gamePlayer.BowlingHistory.Run += runGivenLastOver;
			gamePlayer.BowlingHistory.Wicket += wicketTakenLastOver;
			GameController.Controller().DataManager.EventManager.EventCompleted(CoreData.Event.Out, wicketTakenLastOver);
			runGivenLastOver = 0;
			wicketTakenLastOver = 0;
		}
		// Cleared so the next over counts as the user's own over only if the user hand-picks the
		// bowler again.
		isBowlingThisOver = false;
		simCamera.enabled = true;
		if (!simUIActivated)
		{
			uiController.MoveToSim();
		}
		// The user's team picks by screen or automatically; the opponent takes the next bowler
		// from the precomputed spell.
		if (bowlingTeam.TeamId == playerTeam.TeamId)
		{
			if (!autoLineupSelection)
			{
				yield return StartCoroutine(BowlerSelection());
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
		// Records this over as handled so IsOverDone stays false until six more legal balls.
		bowlingSelectionDoneForOver = battingScoreCard.TotalBall / 6;
		yield return Waitings.WAIT_ONE;
		// After the 20th over there is no next bowler, so the striker panel is not refreshed.
		if (bowlingSelectionDoneForOver < 20)
		{
			uiController.UpdateStriker(uiDataGenerator.GetActorsThisBall(strikingBatsman, nonStrikingBatsman, bowler));
			yield return Waitings.WAIT_ONE;
		}
	}

	/// <summary>
	/// Takes the helper's suggested bowler at zero energy cost, and does not set isBowlingThisOver,
	/// so no bowling minigame runs this over.
	/// </summary>
	private void PlayerTeamBowlerSelectionAuto()
	{
		NextPlayerData bowlerSelectionConfig = selectionDataGenerator.GetBowlerSelectionConfig(bowlingSelectionDoneForOver, 0, bowlingScoreCard);
		bowler = playerManager.getPlayer(bowlerSelectionConfig.selectedPlayer.player.PlayerId);
		selectionDataGenerator.BowlerSelected(bowler.PlayerId);
		isBowlingThisOver = false;
		if (bowlingScoreCard.getEntry(bowler.PlayerId) == null)
		{
			bowlingScoreCard.AddNewEntry(bowler.PlayerId);
		}
	}

	private void OpponentTeamBowlerSelection()
	{
		// With six legal balls per over, TotalBall / 6 is the index of the next over; after 20
		// overs nothing is picked.
		int num = battingScoreCard.TotalBall / 6;
		if (num < 20)
		{
			bowler = playerManager.getPlayer(bowlinglineup[num]);
			if (isNewBowler(num))
			{
				bowlingScoreCard.AddNewEntry(bowler.PlayerId);
			}
		}
	}

	/// <summary>
	/// Called by the minigame when a ball ends; it releases the wait loop in SimulateInnings.
	/// </summary>
	public void BattingMinigameCompleted(BallResult ballResult)
	{
		minigameGoingOn = false;
		this.ballResult = ballResult;
	}

	/// <summary>
	/// Tells the minigame whether the next ball will still be played there. A wicket (-1) always
	/// returns to the sim. An even score keeps the user's striker on strike. An odd score stays
	/// only if the non-striker, who takes strike, is also a user-chosen player. For example, a
	/// single with a simulated non-striker returns false.
	/// </summary>
	public bool willRemainAtMinigame(int ballScore)
	{
		if (ballScore == -1)
		{
			return false;
		}
		if (ballScore % 2 == 0)
		{
			return true;
		}
		if (config.IsPlayerToPlayWith(nonStrikingBatsman.PlayerId))
		{
			return true;
		}
		return false;
	}

	public void SetSimSpeed(float simSpeed)
	{
		this.simSpeed = simSpeed;
	}

	public void SetLineupMode(bool isAuto)
	{
		autoLineupSelection = isAuto;
	}

	public void SetAggressionValue(int aggressionValue)
	{
		this.aggressionValue = aggressionValue;
	}

	/// <summary>
	/// Rebuilds the batsman list from the current battingLineUp order. It depends on
	/// PopulateBatsmanBowlerPlayerList having run in the current innings.
	/// </summary>
	public ScoreCardInfo GetScoreCardInfo()
	{
		batsmanPlayers.Clear();
		for (int i = 0; i < battingLineUp.Count; i++)
		{
			batsmanPlayers.Add(playerManager.getPlayer(battingLineUp[i]));
		}
		return uiDataGenerator.GetScoreCardInfo(batsmanPlayers, bestBowlers);
	}

	private void PopulateBatsmanBowlerPlayerList()
	{
		// Takes the top seven of the fielding side by bowling rating; GetRange throws if fewer
		// than seven players come back.
		bestBowlers = playerManager.sortedTeamPlayersByBowlingRating(bowlingTeam.BattingLineUp).GetRange(0, 7);
		batsmanPlayers = new List<CoreData.IPlayer>();
		for (int i = 0; i < battingLineUp.Count; i++)
		{
			batsmanPlayers.Add(playerManager.getPlayer(battingLineUp[i]));
		}
	}

	private void InningsEndAchivements()
	{
		// Only the user's batting innings counts. The partnership achievement gets the ball count
		// only when no wicket fell in the whole innings.
		if (battingTeam.TeamId == controller.DataManager.GamePlayer.TeamId)
		{
			int totalRun = battingScoreCard.TotalRun;
			int wicketGone = battingScoreCard.WicketGone;
			int totalBall = battingScoreCard.TotalBall;
			achievementController.SingleInningsRun(totalRun);
			if (wicketGone == 0)
			{
				achievementController.OpenningPartnerShipDuration(totalBall);
			}
		}
	}

	/// <summary>
	/// Runs after the second innings, so battingTeam is the side that chased. If the user chased
	/// and won, wickets in hand are 10 minus wickets lost. If the user defended and won, the margin
	/// is the first-innings total minus the chase total, so 160 against 140 gives 20.
	/// </summary>
	private void MatchEndAchivements()
	{
		if (battingTeam.TeamId == controller.DataManager.GamePlayer.TeamId)
		{
			if (config.matchReward.isWon)
			{
				int wickets = 10 - battingScoreCard.WicketGone;
				achievementController.WinningByWicketInHand(wickets);
			}
		}
		else if (config.matchReward.isWon)
		{
			int runs = firstInningsBattingScoreCard.TotalRun - battingScoreCard.TotalRun;
			achievementController.WinningByRunDifference(runs);
		}
	}

	/// <summary>
	/// While the simulation owns the back button, pressing it pauses the match HUD.
	/// </summary>
	public void BackPressed()
	{
		uiController.HUDPause();
		UnityEngine.Debug.Log("Not innings break");
	}

	/// <summary>
	/// In debug mode it shows a button that switches between normal time and 20 times speed.
	/// </summary>
	private void OnGUI()
	{
		GUI.skin = bal;
		if (!IsDebugMode)
		{
			return;
		}

		if (GUI.Button(new Rect(200f, 0f, 100f, 40f), (!this.isFaaast) ? " - " : " - "))
		{
			if (isFaaast)
			{
				isFaaast = false;
				Time.timeScale = 1f;
			}
			else
			{
				isFaaast = true;
				Time.timeScale = 20f;
			}
		}
	}

	/// <summary>
	/// Saves the game player and central timer when the app is paused and reloads them when it
	/// resumes.
	/// </summary>
	private void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			GameController.Controller().DataManager.SaveGamePlayer();
			GameController.Controller().DataManager.SaveCentralTimer();
		}
		else
		{
			GameController.Controller().DataManager.LoadCentralTimer();
			GameController.Controller().DataManager.LoadGamePlayer();
		}
	}
}
