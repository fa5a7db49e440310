using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The board sets three objectives each season, one each for performance, management and
/// facilities, and keeps the season's buying and selling that some of them count. With no
/// objectives set, GetCurrentObjectives gives null.
/// </summary>
[Serializable]
public class BoardOfDirectors {

	[SerializeField]
	private List<SeasonGoals> currentObjectives;
	[SerializeField]
	private BuySellInfo buySellInfo;

	public BoardOfDirectors() {
		currentObjectives = null;
		buySellInfo = new BuySellInfo();
	}

	public List<SeasonGoals> GetCurrentObjectives() {
		return currentObjectives;
	}

	public BuySellInfo GetBuySellInfo() {
		return buySellInfo;
	}

	public void PopulateNewSeasonObjectives(int year) {
		buySellInfo = new BuySellInfo();
		currentObjectives = new List<SeasonGoals>();
		currentObjectives.Add(SeasonGoalsFactory.GetNewPerformanceObjective(year));
		currentObjectives.Add(SeasonGoalsFactory.GetNewManagementObjective());
		currentObjectives.Add(SeasonGoalsFactory.GetNewFacilityObjective());
	}

	public void CheckCompletion() {
		if (currentObjectives == null) return;
		foreach (SeasonGoals goal in currentObjectives) {
			goal.CheckCompletion();
		}
	}

	public void ResetObjectives() {
		currentObjectives = null;
		buySellInfo = new BuySellInfo();
	}

	/// <summary>
	/// Counts a player bought this season by its grade.
	/// </summary>
	public void PlayerBought(CoreData.Grade grade) {
		if (grade == CoreData.Grade.S) buySellInfo.playerBaughtS++;
		else if (grade == CoreData.Grade.A) buySellInfo.playerBaughtA++;
		else if (grade == CoreData.Grade.B) buySellInfo.playerBaughtB++;
		else buySellInfo.playerBaughtC++;
	}

	/// <summary>
	/// Adds the coins a player was sold for this season.
	/// </summary>
	public void PlayerSold(int earning) {
		buySellInfo.sellEarning += earning;
	}
}
