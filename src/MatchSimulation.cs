/*
 * Simulates a 20-over match ball by ball and records the result. Simulate(match) plays both
 * innings through Simulate(teams), then awards the win, 3 points and the win, loss and match
 * counts, and copies each innings' totals and scorecards into the match summaries. Each innings
 * rebuilds a batsman-by-bowler rating table and fresh scorecards. For each ball, SimulateBall
 * turns a pair's rating into an adjusted strike rate and average, and SimUtility samples the
 * outcome from them. Init must run first so that SimUtility's run table exists; the scorecard and
 * current-player fields are shared state that each innings rewrites.
 */
using System.Collections.Generic;
using UnityEngine;
using Simulation;
using Minigame;

public class MatchSimulation : IAiMatchSimulator
{
	private CoreData.IPlayerManager playerManager;
	private CoreData.ITeamManager teamManager;
	/// <summary>
	/// Batsman id, then bowler id, then fixed matchup factor, rebuilt for each innings.
	/// </summary>
	private Dictionary<int, Dictionary<int, int>> fixedRatingFactor;
	private GameController controller;
	private ScoreCard.BattingScoreCard battingScoreCard;
	private ScoreCard.BattingScoreCard firstInningsBattingScoreCard;
	private ScoreCard.BattingScoreCard secondInningsBattingScoreCard;
	private ScoreCard.BowlingScoreCard bowlingScoreCard;
	private ScoreCard.BowlingScoreCard firstInningsBowlingScoreCard;
	private ScoreCard.BowlingScoreCard secondInningsBowlingScoreCard;
	/// <summary>
	/// Becomes true between innings; from then on the chase stops as soon as its total passes
	/// firstInningsRun.
	/// </summary>
	private bool isFirstInningsDone;
	private int firstInningsRun;
	private CoreData.IPlayer strikingBatsman;
	private CoreData.IPlayer nonStrikingBatsman;
	private CoreData.IPlayer bowler;

	public MatchSimulation ()
	{
	}

	/// <summary>
	/// Must run before any simulation, because SimulateBall samples from the run table that
	/// InitRunsPercentile fills.
	/// </summary>
	public void Init ( CoreData.IPlayerManager playerManager, CoreData.ITeamManager teamManager )
	{
		this.playerManager = playerManager;
		this.teamManager = teamManager;
		SimUtility.InitRunsPercentile ();
	}

	public bool Simulate ( CoreData.IMatch match )
	{
		CoreData.ITeam homeTeam = GameController.Controller().DataManager.TeamManager.getTeam( match.HomeTeamId );
		CoreData.ITeam awayTeam = GameController.Controller().DataManager.TeamManager.getTeam( match.AwayTeamId );
		Simulate ( homeTeam, awayTeam );
		// The home side always bats first, so it wins only by outscoring the chase; equal totals
		// count as an away win.
		if ( firstInningsBattingScoreCard.TotalRun > secondInningsBattingScoreCard.TotalRun ) {
			match.IsHomeTeamWon = true;
			homeTeam.NumberOfWins += 1;
			awayTeam.NumberOfLoss += 1;
			homeTeam.Points += 3;
		} else {
			match.IsHomeTeamWon = false;
			homeTeam.NumberOfLoss += 1;
			awayTeam.NumberOfWins += 1;
			awayTeam.Points += 3;
		}
		homeTeam.NumberOfMatches += 1;
		awayTeam.NumberOfMatches += 1;
		// The home summary always takes the first innings and the away summary the second, because
		// the home side bats first.
		match.HomeInningsSummary.Run = firstInningsBattingScoreCard.TotalRun;
		match.HomeInningsSummary.BallPlayed = firstInningsBattingScoreCard.TotalBall;
		match.HomeInningsSummary.WicketGone = firstInningsBattingScoreCard.WicketGone;
		match.HomeInningsSummary.BattingScoreCard = firstInningsBattingScoreCard;
		match.HomeInningsSummary.BowlingScoreCard = firstInningsBowlingScoreCard;
		match.AwayInningsSummary.Run = secondInningsBattingScoreCard.TotalRun;
		match.AwayInningsSummary.BallPlayed = secondInningsBattingScoreCard.TotalBall;
		match.AwayInningsSummary.WicketGone = secondInningsBattingScoreCard.WicketGone;
		match.AwayInningsSummary.BattingScoreCard = secondInningsBattingScoreCard;
		match.AwayInningsSummary.BowlingScoreCard = secondInningsBowlingScoreCard;
		match.SetIsCompleted();
		return true;
	}


	/// <summary>
	/// The order of steps matters. SimulateInnings overwrites battingScoreCard and
	/// bowlingScoreCard, so the first innings' cards and total must be saved before the second
	/// innings starts.
	/// </summary>
	public bool Simulate ( CoreData.ITeam firstTeam, CoreData.ITeam secondTeam )
	{
		isFirstInningsDone = false;
		SimulateInnings ( firstTeam, secondTeam );
		// Set only after the first innings, so only the chase checks the target.
		isFirstInningsDone = true;
		firstInningsRun = battingScoreCard.TotalRun;
		firstInningsBattingScoreCard = battingScoreCard;
		firstInningsBowlingScoreCard = bowlingScoreCard;
		SimulateInnings ( secondTeam, firstTeam );
		secondInningsBattingScoreCard = battingScoreCard;
		secondInningsBowlingScoreCard = bowlingScoreCard;
		return true;
	}

	/// <summary>
	/// Plays one innings until 120 legal balls, 10 wickets or, in the chase, a total above the
	/// first innings.
	/// </summary>
	private void SimulateInnings ( CoreData.ITeam battingTeam, CoreData.ITeam bowlingTeam ) {
		SetFixedFactorOfInnings ( battingTeam, bowlingTeam );
		battingScoreCard = new ScoreCard.BattingScoreCard(GameController.Controller().DataManager.PlayerManager);
		bowlingScoreCard = new ScoreCard.BowlingScoreCard(GameController.Controller().DataManager.PlayerManager);
		// Every line-up batsman and listed bowler gets a scorecard entry up front, so later entry
		// lookups find them.
		for ( var i = 0; i < battingTeam.BattingLineUp.Count; i++ ) {
			battingScoreCard.AddNewEntry ( battingTeam.BattingLineUp [i] );
		}
		for ( var i = 0; i < bowlingTeam.Bowlers.Count; i++ ) {
			bowlingScoreCard.AddNewEntry ( bowlingTeam.Bowlers [i] );
		}
		int[,] bowlingSpell = GameController.Controller().DataManager.TeamSelector.FindBowlingSpell ( bowlingTeam );
		strikingBatsman = GameController.Controller().DataManager.PlayerManager.getPlayer ( battingTeam.BattingLineUp [0] );
		nonStrikingBatsman = GameController.Controller().DataManager.PlayerManager.getPlayer ( battingTeam.BattingLineUp [1] );
		battingScoreCard.InningsStarted ( strikingBatsman.PlayerId );
		battingScoreCard.InningsStarted ( nonStrikingBatsman.PlayerId );
		// The bowler comes from row OverGone/4 and column OverGone%2 of the spell table, the same
		// lookup OverEnd uses; over 9 reads bowlingSpell[2, 1].
		bowler = GameController.Controller().DataManager.PlayerManager.getPlayer ( bowlingSpell [battingScoreCard.OverGone/4,  battingScoreCard.OverGone%2] );
		// The openers use line-up slots 0 and 1, so the next batsman in is slot 2.
		int strikingBatsmanIndex = 2;
		while ( battingScoreCard.TotalBall < 120 && battingScoreCard.WicketGone < 10 ) {
			// get score
			int runOutCome = SimulateBall ( strikingBatsman, bowler );
			// -2 is a wide and -3 a no-ball: one extra run, and the ball is bowled again.
			if ( runOutCome < -1 ) {
				// The striker, bowler and strike stay the same and no over-end check runs, because
				// the ball is bowled again.
				BallResult extra = runOutCome == -2 ? new BallResultGenerator().GenerateWideBall() : new BallResultGenerator().GenerateNoBall();
				battingScoreCard.UpdateIllegalDeliver ( strikingBatsman.PlayerId, extra );
				bowlingScoreCard.UpdateIllegalDelivery ( bowler.PlayerId, extra );
				// A wide or no-ball can also complete the chase.
				if ( isFirstInningsDone && battingScoreCard.TotalRun > firstInningsRun ) {
					break;
				}
				continue;
			}
			// apply to scorecard
			battingScoreCard.UpdateRegularDelivery ( strikingBatsman.PlayerId, runOutCome );
			bowlingScoreCard.UpdateRegularDelivery ( bowler.PlayerId, runOutCome );
			// -1 is a wicket, and the striker is replaced by the next line-up slot.
			if ( runOutCome == -1 ) {
				// The ninth wicket brings in slot 10 and raises the index to 11, so the tenth
				// wicket ends the innings here.
				if ( strikingBatsmanIndex > 10 ) {
					break;
				}
				strikingBatsman = GameController.Controller().DataManager.PlayerManager.getPlayer ( battingTeam.BattingLineUp [strikingBatsmanIndex] );
				battingScoreCard.InningsStarted ( strikingBatsman.PlayerId );
				strikingBatsmanIndex++;
			} else if ( runOutCome % 2 == 1 ) {
				SwapBatsman ( ref strikingBatsman, ref nonStrikingBatsman );
			}
			// Every sixth legal ball ends the over, and OverEnd swaps the strike again, so a
			// single off the last ball leaves the same batsman on strike.
			if ( battingScoreCard.TotalBall % 6 == 0 ) {
				OverEnd ( bowlingSpell );
			}
			// break over condition
			if ( isFirstInningsDone && battingScoreCard.TotalRun > firstInningsRun ) {
				break;
			}
		}
	}

	private void SwapBatsman ( ref CoreData.IPlayer a, ref CoreData.IPlayer b ) {
		CoreData.IPlayer temp = a;
		a = b;
		b = temp;
	}

	/// <summary>
	/// Swaps the strike and, unless 20 overs are done, picks the next bowler with the same
	/// spell-table lookup.
	/// </summary>
	private void OverEnd ( int[,] bowlingSpell ) {
		SwapBatsman ( ref strikingBatsman, ref nonStrikingBatsman );
		// select new bowler
		if ( battingScoreCard.OverGone >= 20 ) {
			// no more over
		} else {
			bowler = GameController.Controller().DataManager.PlayerManager.getPlayer ( bowlingSpell [ battingScoreCard.OverGone/4,  battingScoreCard.OverGone%2] );
		}
	}

	/// <summary>
	/// Each of the batting side's first eleven is paired with the bowling side's first five
	/// bowlers. A pair's score is the player-versus-player score plus the whole-team rating gap,
	/// and SimulateBall only finds pairs built here.
	/// </summary>
	private void SetFixedFactorOfInnings ( CoreData.ITeam battingTeam, CoreData.ITeam bowlingTeam ) {
		fixedRatingFactor = new Dictionary< int, Dictionary<int, int> > ();
		int teamRatingDiff = TeamVsTeamRating ( battingTeam, bowlingTeam );
		for ( var i = 0; i < 11; i++ ) {
			Dictionary<int, int> value = new Dictionary<int, int> ();
			// Dictionary.Add throws if BestEleven repeats an id.
			fixedRatingFactor.Add ( battingTeam.BestEleven [i], value );
			CoreData.IPlayer batsman = GameController.Controller().DataManager.PlayerManager.getPlayer ( battingTeam.BestEleven [i] );
			for ( var j = 0; j < 5; j++ ) {
				CoreData.IPlayer bowler = GameController.Controller().DataManager.PlayerManager.getPlayer ( bowlingTeam.Bowlers [j] );
				fixedRatingFactor [batsman.PlayerId].Add ( bowler.PlayerId, GetPlayerVsPlayer ( batsman, bowler) + teamRatingDiff);
			}
		}
	}

	/// <summary>
	/// Averages two gaps, batting against bowling rating and overall against overall, with integer
	/// division. Batting 80 against bowling 70 and overall 75 against 72 gives (10+3)/2 = 6.
	/// </summary>
	private int GetPlayerVsPlayer ( CoreData.IPlayer batsman, CoreData.IPlayer bowler ) {
		int rD = batsman.PlayerSkill.getBattingRating() - bowler.PlayerSkill.getBowlingRating();
		int oD = batsman.PlayerSkill.getOverallRating() - bowler.PlayerSkill.getOverallRating();
		int total = (rD+oD)/2;
		// Style adjustments of ±5: aggressive batsmen gain against pacers and lose against
		// spinners, and technical batsmen the reverse. A batsman typed PACER loses 5 against
		// spinners, and any other batsman type loses 5 against pacers.
		if ( batsman.PlayerType == CoreData.PlayerType.AGGRESSIVE ) {
			if ( bowler.PlayerType == CoreData.PlayerType.PACER ) {
				total += 5;
			} else if ( bowler.PlayerType == CoreData.PlayerType.SPINNER ) {
				total -= 5;
			}
		} else if ( batsman.PlayerType == CoreData.PlayerType.TECHNICAL ) {
			if ( bowler.PlayerType == CoreData.PlayerType.PACER ) {
				total -= 5;
			} else if ( bowler.PlayerType == CoreData.PlayerType.SPINNER ) {
				total += 5;
			}
		} else if ( batsman.PlayerType == CoreData.PlayerType.PACER ) {
			if ( bowler.PlayerType == CoreData.PlayerType.SPINNER ) {
				total -= 5;
			}
		} else if ( bowler.PlayerType == CoreData.PlayerType.PACER ) {
			total -= 5;
		}
		return total;
	}

	/// <summary>
	/// Difference between the summed overall ratings of the two first elevens; 825 against 800 adds
	/// 25 to every matchup in the innings.
	/// </summary>
	private int TeamVsTeamRating ( CoreData.ITeam battingTeam, CoreData.ITeam bowlingTeam ) {
		int batTeamRating = GetTeamRatingOfPresentSquad ( battingTeam );
		int bowlTeamRating = GetTeamRatingOfPresentSquad ( bowlingTeam );
		return batTeamRating - bowlTeamRating;
	}

	private int GetTeamRatingOfPresentSquad ( CoreData.ITeam team ) {
		int r = 0;  
		for ( var i = 0; i < 11; i++ ) {
			r += GameController.Controller().DataManager.PlayerManager.getPlayer ( team.BestEleven [i] ).PlayerSkill.getOverallRating();
		}
		return r;
	}

	/// <summary>
	/// Returns 0–4 or 6 runs, -1 for a wicket, -2 for a wide or -3 for a no-ball, and 0 when the
	/// sampling falls through.
	/// </summary>
	private int SimulateBall ( CoreData.IPlayer batsman, CoreData.IPlayer bowler ) {
		Debug.Log ( "batsman " + batsman + ", bowler " + bowler + ", player id index " + fixedRatingFactor );
		// Throws KeyNotFoundException if this batsman and bowler pair is not in the table.
		int positionScore = fixedRatingFactor [batsman.PlayerId] [bowler.PlayerId];
		int setFactor = GetSetFactor ( GetBallPlayedByBatsman ( batsman.PlayerId ) );
		int totalFactor = positionScore + setFactor;
		Vector2 avgSrModifier = GetAvgSrModifier ( totalFactor );
		Vector2 modifiedBatsmanSrAvg = GetModifiedAvgSr ( batsman, avgSrModifier );
		int ballScore = GetBallScore ( modifiedBatsmanSrAvg );
		return ballScore;
	}

	/// <summary>
	/// Adds 2 per ball up to 49 balls (98 at most), then 100 plus balls minus one, so 60 balls
	/// gives 159.
	/// </summary>
	private int GetSetFactor ( int ballPlayed ) {
		if ( ballPlayed < 50 ) {
			return ballPlayed * 2;
		} else {
			return 100 + (ballPlayed - 1);
		}
	}

	private int GetBallPlayedByBatsman ( int batsmanId ) {
		return 0;
	}

	/// <summary>
	/// Turns the factor into percentage changes, x for strike rate and y, half as large, for
	/// average; a factor of 23 gives +3% and +1.5%.
	/// </summary>
	private Vector2 GetAvgSrModifier ( int totalFactor ) {
		return new Vector2 { x = 0.13043478f * totalFactor, y = 0.06521739f * totalFactor };
	}

	/// <summary>
	/// Applies those percentages to the batsman's history; a strike rate of 120 with +3 becomes
	/// 123.6.
	/// </summary>
	private Vector2 GetModifiedAvgSr ( CoreData.IPlayer batsman, Vector2 modifier ) {
		Vector2 modified = new Vector2 ();
		float batsmanSr = batsman.BattingHistory.StrikeRate;
		float batsmanAvg = batsman.BattingHistory.Average;
		modified.x = batsmanSr + ( batsmanSr * modifier.x / 100 );
		modified.y = batsmanAvg + ( batsmanAvg * modifier.y / 100 );
		return modified;
	}

	private int GetBallScore ( Vector2 strikeRateAvg ) {
		// x is passed as the strike rate and y as the average.
		Dictionary< int, float > distribution = SimUtility.GetScoreDistribution ( strikeRateAvg.x, strikeRateAvg.y);
		int selectedScore = SimUtility.SelectFromDistribution ( distribution );
		return selectedScore;
	}
}
