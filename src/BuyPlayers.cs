/*
 * Season goal that counts players bought in all four grades, read from the board's buy and sell
 * record, against a required number. The reward is 100 coins per required player.
 */
using UnityEngine;
using CoreData;

[System.Serializable]
public class BuyPlayers : SeasonGoals {

	[SerializeField]
	private int playerCount;
	[SerializeField]
	private BoardOfDirectors board;

	public BuyPlayers (int playerCount) {
		this.playerCount = playerCount;
		description = "Buy " + playerCount + " players";
	}

	public override void CheckCompletion() { 
		// No count is taken at construction, so the total is whatever the record holds at check
		// time, shown as "bought/required".
		int players = 0;
		BuySellInfo buySellInfo = GameController.Controller().DataManager.BoardOfDirectors.GetBuySellInfo();
		players = players + buySellInfo.playerBaughtA;
		players = players + buySellInfo.playerBaughtB;
		players = players + buySellInfo.playerBaughtC;
		players = players + buySellInfo.playerBaughtS;
		complete = players >= playerCount;
		progress = players + "/" + playerCount;
	}

	public override int GetRewardAmount() {
		return playerCount * 100;
	}


}
