/*
 * Fills one team-management row with a bowler's rating, overs, wickets, economy and average, and
 * ties the row and its three buttons to the TeamManagementController. The Awake listeners read
 * player, controller and id only when tapped, so they act on whatever ShowBowlingDetails stored
 * last; it has to run before the first tap.
 */
using CoreData;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A bowler's row in team management, with his bowling figures; selecting it works as in
/// BatsmanInfo.
/// </summary>
public class BowlerInfo : MonoBehaviour
{
	public Text playerName;
	public Text bowlingRating;
	public Text overs;
	public Text wickets;
	public Text economy;
	public Text average;
	public Image playerTypeImage;
	public Sprite normalSprite, highlightedSprite;
	public Button captainButton, keeperButton, editButton;

	private Image ownImage;
	private IPlayer player;
	private TeamManagementController controller;
	private int id;

	void Awake()
	{
		ownImage = GetComponent<Image>();
		GetComponent<Button>().onClick.AddListener(() => {
			// The row passes itself through the named bowlerInfo parameter and leaves the
			// batting-row parameter at its default.
			controller.SelectedPlayer(player, id, bowlerInfo: this);
			SelectRow();
		});
		captainButton.onClick.AddListener(() => { controller.SetCaptain(player.PlayerId); });
		keeperButton.onClick.AddListener(() => { controller.SetKeeper(player.PlayerId); });
		editButton.onClick.AddListener(() => { controller.EditPanel(player); });
	}

	public void ShowBowlingDetails(IPlayer player, TeamManagementController controller, int id)
	{
		this.player = player;
		this.controller = controller;
		this.id = id;
		playerName.text = BatsmanInfo.TeamManagementRowName(player, controller);
		bowlingRating.text = player.PlayerSkill.getBowlingRating().ToString();
		// TotalOver already returns a string in overs-and-balls notation, so no number format
		// applies here.
		overs.text = player.BowlingHistory.TotalOver();
		wickets.text = player.BowlingHistory.Wicket.ToString();
		economy.text = player.BowlingHistory.EconomyRate.ToString("0.0");
		average.text = player.BowlingHistory.Average.ToString("0.0");
		// The icon follows isBowler, not the list the row sits in.
		playerTypeImage.sprite = player.isBowler() ? SpriteManager.spriteManager.BowlerIcon : SpriteManager.spriteManager.BatsmanIcon;
	}

	public void SelectRow()
	{
		ownImage.sprite = highlightedSprite;
		ShowButtons(true);
	}

	public void DeselectRow()
	{
		ownImage.sprite = normalSprite;
		ShowButtons(false);
	}

	void ShowButtons(bool selected)
	{
		bool captainWk = selected && GameController.Controller().isCaptainWkEnabled;
		captainButton.gameObject.SetActive(captainWk);
		keeperButton.gameObject.SetActive(captainWk);
		editButton.gameObject.SetActive(selected);
	}
}
