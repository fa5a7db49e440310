/*
 * Turns the scorecards of a simulated innings into plain data objects for the match UI: the
 * innings-start banner, the per-ball score box, the full scorecard and the innings-break screen.
 * Call UpdateRefAtInningsStart before each innings. GetBallEndInfo, GetActorsThisBall and
 * GetScoreCardInfo read the scorecards and first-innings total it stores, and dereference null
 * scorecards if it was never called. GetInningsInfoAtStart and GetInningsBreakInfo take the
 * innings state as arguments instead. An innings is fixed at 120 balls, so a target is the
 * first-innings total plus one and a required rate is runs per ball.
 */
using System.Collections.Generic;
public class MatchSimUIDataGenerator {
	private CoreData.ITeamManager teamManager;
	private CountryData countryData;
	/// <summary>
	/// Set only through UpdateRefAtInningsStart; false means the current innings has no target to
	/// chase.
	/// </summary>
	private bool firstInningsDone;
	/// <summary>
	/// First-innings total; it only affects results once firstInningsDone is true.
	/// </summary>
	private int runOfFirstInnings;
	/// <summary>
	/// Scorecards of the innings in progress, replaced at each innings start and read without a
	/// null check by the per-ball and scorecard methods.
	/// </summary>
	private ScoreCard.BattingScoreCard battingScoreCard;
	private ScoreCard.BowlingScoreCard bowlingScoreCard;

	public MatchSimUIDataGenerator(CoreData.ITeamManager teamManager, CountryData countryData)
	{
		this.teamManager = teamManager;
		this.countryData = countryData;
	}

	/// <summary>
	/// Stores the state that later per-ball and scorecard calls read, until the next call replaces
	/// it.
	/// </summary>
	public void UpdateRefAtInningsStart (bool firstInningsDone, int runOfFirstInnings, ScoreCard.BattingScoreCard battingScoreCard, ScoreCard.BowlingScoreCard bowlingScoreCard) {
		this.firstInningsDone = firstInningsDone;
		this.runOfFirstInnings = runOfFirstInnings;
		this.battingScoreCard = battingScoreCard;
		this.bowlingScoreCard = bowlingScoreCard;
	}

	/// <summary>
	/// Reads no stored fields. Team name and flag come from the team manager's team with the
	/// batting team's id, while the home and away names come from the passed team objects.
	/// </summary>
	public InningsStartInfo GetInningsInfoAtStart (CoreData.ITeam battingTeam, CoreData.ITeam bowlingTeam, bool firstInningsDone, int runOfFirstInnings)
	{
		InningsStartInfo inningsStartInfo = new InningsStartInfo ();
		inningsStartInfo.teamName = teamManager.getTeam(battingTeam.TeamId).Name;
		// -1 means no target in the first innings; a 150-run first innings gives a target of 151.
		inningsStartInfo.target = (!firstInningsDone) ? -1 : runOfFirstInnings + 1;
		inningsStartInfo.countryFlag = countryData.GetCountryFlag(teamManager.getTeam(battingTeam.TeamId).CountryName);
		inningsStartInfo.isFirstInnings = !firstInningsDone;
		// Required runs per ball over 120 balls; for the 150-run example that is 151/120 ≈ 1.26.
		inningsStartInfo.requiredRunRate = (!firstInningsDone) ? 0 : ((float)(runOfFirstInnings + 1)) / 120.0f;
		// The home side is taken from the controller's current gamer match, not from the
		// arguments.
		inningsStartInfo.isHomeTeamBatting = (GameController.Controller().GamerMatch().Match.HomeTeamId == battingTeam.TeamId);
		if (inningsStartInfo.isHomeTeamBatting) {
			inningsStartInfo.homeTeamName = battingTeam.Name;
			inningsStartInfo.awayTeamName = bowlingTeam.Name;
		} else {
			inningsStartInfo.homeTeamName = bowlingTeam.Name;
			inningsStartInfo.awayTeamName = battingTeam.Name;
		}
		// True when the batting side is the human player's team.
		inningsStartInfo.isPlayerBatting = ( battingTeam.TeamId == GameController.Controller().DataManager.GamePlayer.TeamId );
		return inningsStartInfo;
	}

	/// <summary>
	/// Builds the full per-ball update from the stored scorecards as they stand when called, plus
	/// the outcome carried in ballResult.
	/// </summary>
	public BallEndData GetBallEndInfo (BallResult ballResult, CoreData.IPlayer strikingBatsman, CoreData.IPlayer nonStrikingBatsman, CoreData.IPlayer bowler) {
		BallEndData ballEndData = new BallEndData();
		Minigame.InningsInfo inningsInfo = new Minigame.InningsInfo();
		inningsInfo.runCompleted = battingScoreCard.TotalRun;
		inningsInfo.ballPlayed = battingScoreCard.TotalBall;
		inningsInfo.wicketGone = battingScoreCard.WicketGone;
		// Same rule as the innings-start banner: -1 in the first innings, otherwise first-innings
		// total plus one.
		inningsInfo.target = (!firstInningsDone) ? -1 : runOfFirstInnings + 1;
		// The innings length is fixed at 120 balls (20 overs of 6).
		inningsInfo.totalBall = 120;
		ballEndData.updateNamesOnly = false;
		ballEndData.inningsInfo = inningsInfo;
		// display score box first
		ballEndData.lastBallOutcome = ballResult.run;
		// A wicket may fall to either batsman, so the UI needs to know whether it was the
		// non-striker.
		ballEndData.isWicket = ballResult.isWicket;
		ballEndData.isNonstrikerOut = ballResult.isNonstrikerOut;
		// update score card box
		if ( ballResult.isLegalDelivery ) {
			ballEndData.deliveryType = DeliveryType.LEGAL;
		} else if ( !ballResult.isLegalDelivery && ballResult.isWide ) {
			ballEndData.deliveryType = DeliveryType.WIDE;
		} else {
			ballEndData.deliveryType = DeliveryType.NO;
		} 
		// Batsmen
		if ( strikingBatsman.PlayerId < nonStrikingBatsman.PlayerId ) { // player 1 striker
			ballEndData.isPlayer1Striker = true;
			ballEndData.player1Name = strikingBatsman.Name;
			ballEndData.player2Name = nonStrikingBatsman.Name;

			// Entries are used without a null check, so both batsmen must have batting scorecard
			// entries.
			ScoreCard.BattingSCEntry entry = battingScoreCard.getEntry( strikingBatsman.PlayerId );
			ScoreCard.BattingSCEntry entry2 = battingScoreCard.getEntry( nonStrikingBatsman.PlayerId );
			// Format is runs(balls), e.g. 23(17).
			ballEndData.player1Performance = entry.RunTaken + "(" + entry.BallFaced + ")";
			ballEndData.player2Performance = entry2.RunTaken + "(" + entry2.BallFaced + ")";
		} else {
			ballEndData.isPlayer1Striker = false;
			ballEndData.player1Name = nonStrikingBatsman.Name;
			ballEndData.player2Name = strikingBatsman.Name;

			ScoreCard.BattingSCEntry entry = battingScoreCard.getEntry( nonStrikingBatsman.PlayerId );
			ScoreCard.BattingSCEntry entry2 = battingScoreCard.getEntry( strikingBatsman.PlayerId );
			ballEndData.player1Performance = entry.RunTaken + "(" + entry.BallFaced + ")";
			ballEndData.player2Performance = entry2.RunTaken + "(" + entry2.BallFaced + ")";
		}
		ballEndData.bowlerName = bowler.Name;
		ScoreCard.BowlingSCEntry entry1 = bowlingScoreCard.getEntry( bowler.PlayerId );
		// Figures read wickets/runs(overs.balls): 14 balls, 2 wickets and 20 runs give 2/20(2.2).
		ballEndData.bowlerPerformance = entry1.WicketTaken + "/" + entry1.RunGiven + "(" + entry1.BallDone / 6 + "." + entry1.BallDone % 6 +")";

		// duck?
		if ( ballResult.isWicket ) {
			// The dismissed batsman is the non-striker when isNonstrikerOut is set, otherwise the
			// striker; zero runs on that batsman's entry marks a duck.
			if ( ballResult.isNonstrikerOut && battingScoreCard.getEntry( nonStrikingBatsman.PlayerId ).RunTaken == 0 ) {
				ballEndData.isDuck = true;
			} else if ( !ballResult.isNonstrikerOut && battingScoreCard.getEntry( strikingBatsman.PlayerId ).RunTaken == 0 ) {
				ballEndData.isDuck = true;
			} else {
				ballEndData.isDuck = false;
			}
		}
		return ballEndData;
	}

	/// <summary>
	/// Builds one row per given batsman and bowler, in list order, from the stored scorecards.
	/// </summary>
	public ScoreCardInfo GetScoreCardInfo ( List<CoreData.IPlayer> batsmanList, List<CoreData.IPlayer> bestBowlers ) {
		ScoreCardInfo scoreCardInfo = new ScoreCardInfo ();
		scoreCardInfo.battingScores = new List<ScoreCardSinglePlayer> ();
		scoreCardInfo.bowlingScores = new List<ScoreCardSinglePlayer> ();
		for ( var i = 0; i < batsmanList.Count; i++ ) {
			CoreData.IPlayer batsman = batsmanList [i];
			ScoreCardSinglePlayer batsmanInfo = new ScoreCardSinglePlayer ();
			batsmanInfo.name = batsman.Name;
			string batsmanPerformance = string.Empty;
			UnityEngine.Color nameColor = UnityEngine.Color.white;
			// A batsman with no entry, or whose InningsPlayed is false, keeps an empty performance
			// and white text.
			ScoreCard.BattingSCEntry battingSCEntry = battingScoreCard.getEntry( batsman.PlayerId );
			if ( battingSCEntry != null && battingSCEntry.InningsPlayed ) {
				batsmanPerformance = battingSCEntry.RunTaken + " (" + battingSCEntry.BallFaced + ")";
				// Not-out batsmen are shown in yellow and dismissed batsmen in red.
				if ( battingSCEntry.IsNotOut ) {
					nameColor = new UnityEngine.Color32 ( 255, 223, 76, 255 );
				} else {
					nameColor = UnityEngine.Color.red;
				}
			}
			batsmanInfo.performance = batsmanPerformance;
			batsmanInfo.textColor = nameColor;
			scoreCardInfo.battingScores.Add ( batsmanInfo );
		} 
		for ( var i = 0; i < bestBowlers.Count; i++ ) {
			CoreData.IPlayer bowler = bestBowlers [i];
			ScoreCardSinglePlayer scoreCardSinglePlayer = new ScoreCardSinglePlayer ();
			scoreCardSinglePlayer.name = bowler.Name;
			scoreCardSinglePlayer.textColor = UnityEngine.Color.white;
			string bowlerPerformance = string.Empty;
			ScoreCard.BowlingSCEntry bowlingSCEntry = bowlingScoreCard.getEntry( bowler.PlayerId );
			// A bowler without an entry keeps an empty performance string; unlike the per-ball
			// box, the figures here have a space before the bracket, e.g. 2/20 (2.2).
			if ( bowlingSCEntry != null ) {
				bowlerPerformance = bowlingSCEntry.WicketTaken + "/" + bowlingSCEntry.RunGiven + " (" +bowlingSCEntry.BallDone/6 + "." + bowlingSCEntry.BallDone%6 +")";
			}
			scoreCardSinglePlayer.performance = bowlerPerformance;
			scoreCardInfo.bowlingScores.Add ( scoreCardSinglePlayer );
		}
		return scoreCardInfo;
	}

	/// <summary>
	/// Built only from the arguments: a 150-run first innings gives a target of 151 and a required
	/// rate of 151/120 ≈ 1.26 runs per ball.
	/// </summary>
	public InningsBreakInfo GetInningsBreakInfo ( ScoreCardInfo scoreCardInfo, int runOfFirstInnings ) {
		return new InningsBreakInfo {
			requiredRunRate = (runOfFirstInnings + 1) / 120.0f,
			scoreCardInfo = scoreCardInfo,
			target = runOfFirstInnings + 1
		};
	}

	/// <summary>
	/// Fills the same batsman and bowler fields as GetBallEndInfo but sets updateNamesOnly and
	/// leaves the innings totals and ball outcome unset.
	/// </summary>
	public BallEndData GetActorsThisBall ( CoreData.IPlayer strikingBatsman, CoreData.IPlayer nonStrikingBatsman, CoreData.IPlayer bowler ) {
		BallEndData ballEndData = new BallEndData ();
		ballEndData.updateNamesOnly = true;
		// Same id-ordered slot rule as GetBallEndInfo, and the same need for existing scorecard
		// entries.
		if ( strikingBatsman.PlayerId < nonStrikingBatsman.PlayerId ) { // player 1 striker
			ballEndData.isPlayer1Striker = true;
			ballEndData.player1Name = strikingBatsman.Name;
			ballEndData.player2Name = nonStrikingBatsman.Name;

			ScoreCard.BattingSCEntry entry = battingScoreCard.getEntry( strikingBatsman.PlayerId );
			ScoreCard.BattingSCEntry entry2 = battingScoreCard.getEntry( nonStrikingBatsman.PlayerId );
			ballEndData.player1Performance = entry.RunTaken + "(" + entry.BallFaced + ")";
			ballEndData.player2Performance = entry2.RunTaken + "(" + entry2.BallFaced + ")";
		} else {
			ballEndData.isPlayer1Striker = false;
			ballEndData.player1Name = nonStrikingBatsman.Name;
			ballEndData.player2Name = strikingBatsman.Name;

			ScoreCard.BattingSCEntry entry = battingScoreCard.getEntry( nonStrikingBatsman.PlayerId );
			ScoreCard.BattingSCEntry entry2 = battingScoreCard.getEntry( strikingBatsman.PlayerId );
			ballEndData.player1Performance = entry.RunTaken + "(" + entry.BallFaced + ")";
			ballEndData.player2Performance = entry2.RunTaken + "(" + entry2.BallFaced + ")";
		}
		ballEndData.bowlerName = bowler.Name;
		ScoreCard.BowlingSCEntry entry1 = bowlingScoreCard.getEntry( bowler.PlayerId );
		ballEndData.bowlerPerformance = entry1.WicketTaken + "/" + entry1.RunGiven + "(" +entry1.BallDone/6 + "." + entry1.BallDone%6 +")";

		return ballEndData;
	}
}
