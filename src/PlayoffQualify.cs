/*
 * Season goal met when the player's team plays in either semifinal. The reward is 500 per season
 * number.
 */
using UnityEngine;
using CoreData;

[System.Serializable]
public class PlayoffQualify : SeasonGoals {

	[SerializeField]
	private int seasonNumber;

	public PlayoffQualify(int seasonNumber){
		this.seasonNumber = seasonNumber;
		description = "Qualify for playoffs";
	}

	
	public override void CheckCompletion() {
		// Until the semifinals are set, complete is not written, so progress reflects its earlier
		// value.
		if (GameController.Controller().DataManager.FixtureManager.IsSemifinalSet) {
			CoreData.Fixture firstSemifinal = GameController.Controller().DataManager.FixtureManager.FirstSemifinal();
			CoreData.Fixture secondSemifinal = GameController.Controller().DataManager.FixtureManager.SecondSemifinal();
			complete = firstSemifinal.Match.IsGamerMatch || secondSemifinal.Match.IsGamerMatch;
		}
		progress = Complete ? "Complete" : "Incomplete";
	}

	public override int GetRewardAmount() {
		return seasonNumber * 500;
	}
}
