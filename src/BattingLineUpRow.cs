/*
 * Displays one player as a row in a batting line-up. Awake caches the row's child Text and Image
 * components by child index, so it must run before showPlayerProfile fills in the name, type
 * abbreviation and batting rating. The player is stored for GetPlayer.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreData;

public class BattingLineUpRow : MonoBehaviour {

	Text serialNumberText;
	Image playerTypeImage;
	Text playerNameText;
	Text playerTypeText;
	Text playerRatingText;

	IPlayer squadOrder;

	public Sprite bowlerIcon;
	public Sprite oneStar;
	public Sprite twoStar;

	// Use this for initialization
	public void Awake () 
	{
		// Lookups rely on the fixed child order (0 serial, 1 image, 2 name, 4 rating, 5 type), and
		// child 3 is never read.
		serialNumberText = transform.GetChild(0).GetComponent<Text>();
		playerNameText = transform.GetChild(2).GetComponent<Text>();
		playerRatingText = transform.GetChild(4).GetComponent<Text>();
		playerTypeText = transform.GetChild(5).GetComponent<Text>();
		playerTypeImage = transform.GetChild(1).GetComponent<Image>();
	}

	public void showPlayerProfile(IPlayer player)
	{
		squadOrder = player;
		playerNameText.text = player.Name.ToString();
		playerTypeText.text = GetAvvr(player.PlayerType);
		playerRatingText.text = player.PlayerSkill.getBattingRating() + "";
		
		// Non-bowlers keep whatever sprite the image already had.
		if(player.isBowler())
		{
			playerTypeImage.sprite = bowlerIcon;
		}
	}
	
	public IPlayer GetPlayer()
	{
		return squadOrder;
	}

	public void SetSerialNumber(string serialNumber)
	{
		serialNumberText.text = serialNumber;
	}

	public void ChangeColor()
	{
		Image image = GetComponent<Image>();
		image.color = new Color32(0,229,131,255);
	}

	/// <summary>
	/// Any other type maps to "TECH".
	/// </summary>
	string GetAvvr(PlayerType playerType) 
	{
		if(PlayerType.AGGRESSIVE == playerType)
		{
			return "AGGR";
		}
		else if(PlayerType.PACER == playerType)
		{
			return "PACE";
		}
		else if(PlayerType.SPINNER == playerType)
		{
			return "SPIN";
		} 
		else 
		{
			return "TECH";
		}
	}
}
