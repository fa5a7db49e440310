using CoreData;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A player's card: name, role, class, overall rating and the batting and bowling ratings with
/// their bars; tapping it tells the card's user, when one was given.
/// </summary>
public class PlayerCardInfo : MonoBehaviour
{
	public Text playerName;
	public Text playerClass;
	public Text overallRating;
	public Text battingRating;
	public Text bowlingRating;
	public Image battingFill;
	public Image bowlingFill;
	public Image playerTypeImage;
	public Image starImage;
	public Sprite cClassStar, bClassStar, aClassStar, sClassStar;
	public Button cardButton;

	private IPlayer player;
	private ICardUser user;

	void Awake()
	{
		cardButton.onClick.AddListener(() => {
			if (user != null && player != null)
				user.CardSelected(player, this);
		});
	}

	/// <summary>
	/// A null player leaves the card as it was.
	/// </summary>
	public void SetPlayerInfo(IPlayer player, ICardUser user)
	{
		this.player = player;
		this.user = user;
		if (player == null)
			return;

		playerName.text = player.Name;
		playerClass.text = player.Grade.Grade.ToString();
		overallRating.text = player.PlayerSkill.getOverallRating().ToString();
		battingRating.text = player.PlayerSkill.getBattingRating().ToString();
		bowlingRating.text = player.PlayerSkill.getBowlingRating().ToString();
		// Ratings run from 0 to 100, so 75 fills three quarters of the bar.
		battingFill.fillAmount = player.PlayerSkill.getBattingRating() * 0.01f;
		bowlingFill.fillAmount = player.PlayerSkill.getBowlingRating() * 0.01f;

		if (player.isAllRounder())
			playerTypeImage.sprite = SpriteManager.spriteManager.AllRounderIcon;
		else if (player.isBowler())
			playerTypeImage.sprite = SpriteManager.spriteManager.BowlerIcon;
		else
			playerTypeImage.sprite = SpriteManager.spriteManager.BatsmanIcon;

		switch (player.Grade.Grade)
		{
			case Grade.S: starImage.sprite = sClassStar; break;
			case Grade.A: starImage.sprite = aClassStar; break;
			case Grade.B: starImage.sprite = bClassStar; break;
			default: starImage.sprite = cClassStar; break;
		}
	}
}
