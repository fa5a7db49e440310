using CoreData;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A batsman's row in team management, with his batting figures. The selected row shows the
/// buttons that rename the player and, with captains and keepers on, make him captain or keeper.
/// </summary>
public class BatsmanInfo : MonoBehaviour
{
	public Text playerName;
	public Text battingRating;
	public Text innings;
	public Text runs;
	public Text average;
	public Text strikeRate;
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
			controller.SelectedPlayer(player, id, batsmanInfo: this);
			SelectRow();
		});
		captainButton.onClick.AddListener(() => { controller.SetCaptain(player.PlayerId); });
		keeperButton.onClick.AddListener(() => { controller.SetKeeper(player.PlayerId); });
		editButton.onClick.AddListener(() => { controller.EditPanel(player); });
	}

	/// <summary>
	/// The id tells the controller which of its four lists the row is in.
	/// </summary>
	public void ShowBattingDetails(IPlayer player, TeamManagementController controller, int id)
	{
		this.player = player;
		this.controller = controller;
		this.id = id;
		playerName.text = TeamManagementRowName(player, controller);
		battingRating.text = player.PlayerSkill.getBattingRating().ToString();
		innings.text = player.BattingHistory.Innings.ToString();
		runs.text = player.BattingHistory.Run.ToString();
		average.text = player.BattingHistory.Average.ToString("0.0");
		strikeRate.text = player.BattingHistory.StrikeRate.ToString("0.0");
		playerTypeImage.sprite = player.isBowler() ? SpriteManager.spriteManager.BowlerIcon : SpriteManager.spriteManager.BatsmanIcon;
	}

	/// <summary>
	/// The name, with (c) for the captain and (wk) for the keeper when captains and keepers are on.
	/// </summary>
	public static string TeamManagementRowName(IPlayer player, TeamManagementController controller)
	{
		string name = player.Name;
		if (GameController.Controller().isCaptainWkEnabled)
		{
			if (controller.IsCaptain(player.PlayerId))
				name += " (c)";
			if (controller.IsWicketKeeper(player.PlayerId))
				name += " (wk)";
		}
		return name;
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
