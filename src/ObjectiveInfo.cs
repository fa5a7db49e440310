/*
 * Fills one objective row from a SeasonGoals value, and for a completed goal lets the player
 * collect its coin reward through the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveInfo : MonoBehaviour
{
	public Text description;
	public Text rewardAmount;
	public Button collectButton;
	public Image okImage;
	public Image coinImage;
	public ParticleSystem particle;

	public void SetInfo (SeasonGoals seasonGoals)
	{
		description.text = seasonGoals.GetDescription ();
		rewardAmount.text = seasonGoals.GetRewardAmount ().ToString ();
		if (seasonGoals.Complete) {
			collectButton.gameObject.SetActive (true);
			collectButton.onClick.AddListener (() => 
				{
					// Hiding the button first stops further clicks on it from adding the reward
					// again.
					collectButton.gameObject.SetActive (false);
					if (particle != null) {
						particle.Play ();
					}
					if (coinImage != null) {
						coinImage.gameObject.SetActive (false);
						rewardAmount.gameObject.SetActive (false);
					}
					okImage.gameObject.SetActive (true);
					GameController.Controller ().DataManager.GamePlayer.Inventory.TotalCoin += seasonGoals.GetRewardAmount ();
				});
		} else {
			// Incomplete goals get no collect button, only a red-tinted description.
			description.color = new Color32(255,92,92,255);
		}
	}
}
