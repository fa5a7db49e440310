using System.Collections.Generic;
using UnityEngine;
using CoreData;

/// <summary>
/// Completes when facilityCount facilities have each risen levelIncrease levels since the goal was
/// set.
/// </summary>
[System.Serializable]
public class UpgradeXFacilitiesYLevel : SeasonGoals {

	[SerializeField]
	private int facilityCount;
	[SerializeField]
	private int levelIncrease;
	[SerializeField]
	private List<int> initialLevels;

	/// <summary>
	/// Baselines are taken at creation, so the facilities must already be loaded.
	/// </summary>
	public UpgradeXFacilitiesYLevel(int facilityCount, int levelIncrease) {
		this.facilityCount = facilityCount;
		this.levelIncrease = levelIncrease;
		initialLevels = new List<int>();
		foreach (Facility facility in Facilities()) {
			initialLevels.Add(facility.GetLevel());
		}
		description = "Upgrade " + facilityCount + (facilityCount != 1 ? " facilities" : " facility") + " by " + levelIncrease + " levels";
	}

	public override void CheckCompletion() {
		List<Facility> facilities = Facilities();
		int risen = 0;
		for (int i = 0; i < facilities.Count; i++) {
			if (facilities[i].GetLevel() - initialLevels[i] >= levelIncrease) {
				risen++;
			}
		}
		if (risen >= facilityCount) {
			complete = true;
		}
		progress = Mathf.Min(risen, facilityCount) + "/" + facilityCount;
	}

	public override int GetRewardAmount() {
		return facilityCount * levelIncrease * 300;
	}

	private List<Facility> Facilities() {
		DataManager data = GameController.Controller().DataManager;
		return new List<Facility> { data.Stadium, data.TrainingFacility, data.Merchandise, data.PublicRelations, data.ClubHouse };
	}
}
