/*
 * Season goal checked after the final. It compares the player's world rank at that point with the
 * rank stored when the goal was created.
 */
using UnityEngine;
using CoreData;

[System.Serializable]
public class ImproveWorldRanking : SeasonGoals {

	[SerializeField]
	private int targetIncrease;
	[SerializeField]
	private int initialWorlRanking;

	public ImproveWorldRanking(int targetIncrease) {
		this.targetIncrease = targetIncrease;
		// Rank numbers fall as a team improves, so improvement is initial minus current. For
		// example, rank 12 at creation and 9 after the final give 3. GetCurrentWorldRank also
		// re-sorts the shared team list.
		this.initialWorlRanking = GameController.Controller().DataManager.DivisionManager.GetCurrentWorldRank();
		description = "Improve your world ranking by " + targetIncrease;
	}
	public override void CheckCompletion() {
		CoreData.Fixture final = GameController.Controller().DataManager.FixtureManager.Final();
		if (final.Match.IsCompleted) {
			int currentWorldRanking =  GameController.Controller().DataManager.DivisionManager.GetCurrentWorldRank();
			int worldRankingImprovement = initialWorlRanking - currentWorldRanking;
			complete = worldRankingImprovement >= this.targetIncrease;
		}
		progress = Complete ? "Complete" : "Incomplete";
	}

	public override int GetRewardAmount() {
		// Pays 1000 coins per required place, so a target of 3 gives 3000.
		return 1000 * this.targetIncrease;
	}

}
