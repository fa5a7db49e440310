/*
 * Season goal that measures coins earned from selling players since the goal was created. The
 * target amount is also the reward.
 */
using UnityEngine;
using CoreData;

[System.Serializable]
public class EarnCoinSellingPlayer : SeasonGoals {

	[SerializeField]
	private int targetEarning;
	
	[SerializeField]
	private int initialEarning;
	
	public EarnCoinSellingPlayer(int targetEarning) {
		this.targetEarning = targetEarning;
		// Takes a snapshot of this season's selling earnings at construction, so game data must be
		// ready by then. For example, 500 at creation and 1200 now give progress 700.
		initialEarning = GameController.Controller().DataManager.GamePlayer.SeasonStat.EarningReport.SellingPlayerEarning;
		description = "Earn " + targetEarning + " coins by selling players";
	}
	
	public override void CheckCompletion() {
		int currentEarning = GameController.Controller().DataManager.GamePlayer.SeasonStat.EarningReport.SellingPlayerEarning;
		complete = (currentEarning - this.initialEarning) >= this.targetEarning;
		progress = (currentEarning - this.initialEarning).ToString();
	}
	
	public override int GetRewardAmount() {
		return this.targetEarning;
	}
}
