/*
 * Season goal met when the player's team wins the final. The reward is 500 per season number.
 */
using UnityEngine;
using CoreData;

[System.Serializable]
public class WinTheCup : SeasonGoals {

	[SerializeField]
	private int seasonNumber;
	[SerializeField]
	private int playerTeamId;

	public WinTheCup(int seasonNumber){
		this.seasonNumber = seasonNumber;
		description = "Win the cup";
		// The team id is captured at creation, so a later change of the player's TeamId does not
		// affect this goal.
		this.playerTeamId = GameController.Controller().DataManager.GamePlayer.TeamId;
	}

	
	public override void CheckCompletion() {
		CoreData.Fixture final = GameController.Controller().DataManager.FixtureManager.Final();
		if (final.Match.IsCompleted) {
			// The home team counts as the winner when IsHomeTeamWon is true, and the away team
			// otherwise. complete is written only after the final is completed.
			complete = (final.Match.IsHomeTeamWon && final.Match.HomeTeamId == playerTeamId) || (!final.Match.IsHomeTeamWon && final.Match.AwayTeamId == playerTeamId) ;
		}
		progress = Complete ? "Complete" : "Incomplete";
	}

	public override int GetRewardAmount() {
		return seasonNumber * 500;
	}

}
