/*
 * Season goal like BuyPlayers, but only purchases of one grade count. The grade picks both which
 * counter is read from the board's record and how big the reward is. Each check reads the counter
 * again and rewrites complete and the "bought/required" progress text.
 */
using UnityEngine;
using CoreData;

[System.Serializable]
public class BuyPlayersOfClass : SeasonGoals
{

	[SerializeField]
	private int playerCount;

	[SerializeField]
	private CoreData.Grade playerGrade;

	
	public BuyPlayersOfClass (int playerCount, CoreData.Grade playerGrade) {
		this.playerCount = playerCount;
		this.playerGrade = playerGrade;
		description = "Buy " + playerCount + " players of class " + playerGrade;
	}


	public override void CheckCompletion() {
		BuySellInfo buySellInfo = GameController.Controller().DataManager.BoardOfDirectors.GetBuySellInfo(); 

		int boughtCount = GetPlayerBaughtOfClass(buySellInfo, playerGrade);
		complete = boughtCount >= playerCount;
		progress = boughtCount + "/" + playerCount;

	}


	
	/// <summary>
	/// A, B, C and S each map to their own counter. Any other grade value gives 0.
	/// </summary>
	private int GetPlayerBaughtOfClass(BuySellInfo buySellInfo, CoreData.Grade playerGrade) {
		
		int count = 0;
		
		if (playerGrade == CoreData.Grade.A) {
			count = buySellInfo.playerBaughtA;
		} else if (playerGrade == CoreData.Grade.B) {
			count = buySellInfo.playerBaughtB;
		} else if (playerGrade == CoreData.Grade.C) {
			count = buySellInfo.playerBaughtC;
		} else if (playerGrade == CoreData.Grade.S) {
			count = buySellInfo.playerBaughtS;
		}
		return count;
	}

	public override int GetRewardAmount() {
		// Example: 2 players of grade A give 2 * 10 + 100 * 3 = 320 coins.
		return this.playerCount * 10 + 100 * GetGradeMultiplier(playerGrade);
	}
	

	/// <summary>
	/// The multipliers are C 1, B 2, A 3 and S 4. Any other grade falls back to 1.
	/// </summary>
	private int GetGradeMultiplier(CoreData.Grade playerGrade) {
		
		if (playerGrade == CoreData.Grade.C) {
			return 1;
		} else if (playerGrade == CoreData.Grade.B) {
			return 2;
		} else if (playerGrade == CoreData.Grade.A) {
			return 3;
		} else if (playerGrade == CoreData.Grade.S) {
			return 4;
		} 
		return 1;
	}
}
