/*
 * Season goal that compares the player's team's NumberOfWins with a required count. The reward is
 * 100 coins per required win.
 */
using UnityEngine;
using CoreData;

[System.Serializable]
public class WinXMatches : SeasonGoals {

	[SerializeField]
	private int winRequirement;
	[SerializeField]
	private int matchesWon;

	public WinXMatches(int winRequirement) {
		this.winRequirement = winRequirement;
		matchesWon = 0;
		description = "Win " + winRequirement + " matches";
	}

	public override void CheckCompletion() {

		matchesWon =  GameController.Controller().DataManager.TeamManager.getTeam(GameController.Controller().DataManager.GamePlayer.TeamId).NumberOfWins;
		// complete is only ever set to true here, so once reached it stays true even if the win
		// count later reads lower.
		if (matchesWon >= this.winRequirement ) {
			complete = true;
		}

		this.progress = matchesWon + "/" + this.winRequirement;
		// Logs the progress text on every check.
		Debug.Log(GetProgressDetails());
	}

	public override int GetRewardAmount() {
		return this.winRequirement * 100;
	}

}
