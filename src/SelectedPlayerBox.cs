/*
 * Shows one chosen player's name, type and batting and bowling ratings, or an empty panel when
 * given null; getPlayer returns whatever was last set.
 */
using CoreData;
using UnityEngine;
using UnityEngine.UI;

public class SelectedPlayerBox : MonoBehaviour {
	public GameObject emptyPanel;
	public GameObject infoPanel;

	public Text playerNameText;
	public Text energyValueText;
	public Text battingRatingText;
	public Image battingFill;
	public Text bowlingRatingText;
	public Image bowlingFill;

	private IPlayer player;

	public void SetPlayerData (IPlayer player)
	{
		this.player = player;
		PopulateUI ();
	}

	private void PopulateUI ()
	{
		// Null switches to the empty panel and leaves the text fields as they were.
		if (player == null) {
			emptyPanel.SetActive (true);
			infoPanel.SetActive (false);
		} else {
			emptyPanel.SetActive (false);
			infoPanel.SetActive (true);

			this.playerNameText.text = player.Name;
			this.energyValueText.text = player.BatsmanType.ToString ();
			this.battingRatingText.text = this.player.PlayerSkill.getBattingRating () + "";
			// Ratings are scaled by 0.01 for the fill, so 75 fills three quarters of the bar.
			this.battingFill.fillAmount = this.player.PlayerSkill.getBattingRating () * 0.01f;
			this.bowlingRatingText.text = this.player.PlayerSkill.getBowlingRating () + "";
			this.bowlingFill.fillAmount = this.player.PlayerSkill.getBowlingRating () * 0.01f;
		}
	}

	internal IPlayer getPlayer ()
	{
		return player;
	}
}
