/*
 * Season goal that stores the player's team id and that team's TeamStrength at creation. Later
 * checks compare the current strength with that baseline plus the required increase.
 */
using UnityEngine;
using CoreData;

[System.Serializable]
public class IncreaseOverallRating : SeasonGoals {

	[SerializeField]
	private int increaseRating;
	[SerializeField]
	private int initialRating;
	[SerializeField]
	private int playerTeamId;

	public IncreaseOverallRating(int increaseRating) {
		this.increaseRating = increaseRating;
		description = "Increase overall team rating by " + increaseRating;
		playerTeamId =  GameController.Controller().DataManager.GamePlayer.TeamId;
		initialRating = GameController.Controller().DataManager.TeamManager.getTeam(playerTeamId).TeamStrength;
	}

	public override void CheckCompletion() {


		int currentRating = GameController.Controller().DataManager.TeamManager.getTeam(playerTeamId).TeamStrength;
		// This is negative when strength has dropped, and progress then shows a negative count
		// such as "-15/20".
		int ratingIncrease = currentRating - initialRating;
		complete = ratingIncrease >= increaseRating;
		progress = ratingIncrease + "/" + increaseRating;

	}
	
	public override int GetRewardAmount() {
		// The reward grows with the baseline too: strength 400 and an increase of 20 give (400 +
		// 20) * 10 = 4200.
		return (initialRating + increaseRating) * 10;
	}


}
