using UnityEngine;

/// <summary>
/// Completes when facilityCount facility upgrades have been made since the goal was set.
/// </summary>
[System.Serializable]
public class UpgradeXFacilities : SeasonGoals {

	[SerializeField]
	private int facilityCount;
	[SerializeField]
	private int initialUpgrades;

	/// <summary>
	/// The baseline is taken at creation, so the player's season stats must already be loaded.
	/// </summary>
	public UpgradeXFacilities(int facilityCount) {
		this.facilityCount = facilityCount;
		initialUpgrades = GameController.Controller().DataManager.GamePlayer.SeasonStat.TotalFacilityUpdated;
		description = facilityCount != 1 ? "Upgrade facilities " + facilityCount + " times" : "Upgrade a facility";
	}

	public override void CheckCompletion() {
		int upgrades = GameController.Controller().DataManager.GamePlayer.SeasonStat.TotalFacilityUpdated - initialUpgrades;
		if (upgrades >= facilityCount) {
			complete = true;
		}
		progress = Mathf.Min(upgrades, facilityCount) + "/" + facilityCount;
	}

	public override int GetRewardAmount() {
		return facilityCount * 300;
	}
}
