/*
 * Season goal that, once the final is played, sorts the teams by points and checks whether the
 * player's team sits at or above a target position. A wider target gives a smaller reward.
 */
using UnityEngine;
using CoreData;

[System.Serializable]
public class BeInTheTop : SeasonGoals {

	[SerializeField]
	private int targetPosition;

	public BeInTheTop(int targetPosition) {
		this.targetPosition = targetPosition;
		description = targetPosition != 1 ?  "Be in the top " + targetPosition + " in the league" : "Be the 1st in the league"; 
	}

	
	public override void CheckCompletion() {
		CoreData.Fixture final = GameController.Controller().DataManager.FixtureManager.Final();
		if (final.Match.IsCompleted) {
			// The teams are sorted by points right before the position lookup. complete is written
			// only after the final is completed and keeps its earlier value until then.
			GameController.Controller().DataManager.TeamManager.SortByPoint();
			int position =  GameController.Controller().DataManager.TeamManager.GetGamePlayerTeamPostion(GameController.Controller().DataManager.GamePlayer.TeamId);
			complete = position <= this.targetPosition;
		}
		progress = Complete ? "Complete" : "Incomplete";
	}

	public override int GetRewardAmount() {
		// Integer division: target 1 gives 300 + 200 = 500, target 3 gives 300 + 66 = 366, and
		// target 10 gives 300 + 20 = 320.
		return 300 + (200 / targetPosition);
	}
	
	

}
