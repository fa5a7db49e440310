/*
 * Shows one team row: the flag for the team's country, its name and its world-rank points. The
 * player's own team gets a gold star and yellow text; any other team gets a silver star.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamDetails : MonoBehaviour
{
	public Image flag;
	public Text countryName;
	public Text rating;
	public Sprite goldStar;
	public Sprite silverStar;

	private GameController controller;
	private int playerTeamId;
	private Image rateImage;

	void Awake ()
	{
		controller = GameController.Controller ();
		playerTeamId = controller.DataManager.GamePlayer.TeamId;
        // The star image is taken from the third child, so the row must keep it at index 2.
        rateImage = transform.GetChild(2).GetComponent<Image>();
	}

	public void SetInfo (CoreData.IPreTeam team)
	{
		flag.sprite = SpriteManager.spriteManager.GetCountryFlag (team.CountryName);
		countryName.text = team.Name;
		rating.text = team.WorldRankPoint.ToString ();
		if (playerTeamId == team.TeamId)
		{
			rateImage.overrideSprite = goldStar;
			countryName.color = Color.yellow;
			rating.color = Color.yellow;
		}
		else
		{
			rateImage.overrideSprite = silverStar;
		}
	}
}
