/*
 * Fills one standings row with a team's name, matches, wins, losses and points. The top four
 * rankings get the highlight sprite, and all five texts are tinted when the row belongs to the
 * player's team.
 */
using UnityEngine;
using CoreData;
using UnityEngine.UI;

public class TeamStatRow : MonoBehaviour {


	public Text teamName;
	public Text totlaMatches;
	public Text won;
	public Text lost;
	public Text totalPoints;

	public Color playerTeamTextColor;

	public Sprite highLightSprite;

	public void Init(bool playerTeam,string name,int matchCount,int winCount,int lossCount,int points,int ranking){

		// Ranking is zero-based, so 0 to 3 are the first four places.
		if(ranking < 4) {
			teamName.text = name;
			totlaMatches.text = matchCount.ToString ();
			won.text = winCount.ToString ();
			lost.text = lossCount.ToString ();
			totalPoints.text = points.ToString ();

			transform.GetComponent <Image>().sprite = highLightSprite;
		} else {
			teamName.text = name;
			totlaMatches.text = matchCount.ToString ();
			won.text = winCount.ToString ();
			lost.text = lossCount.ToString ();
			totalPoints.text = points.ToString ();
		}

		// Only the player's row changes color here; other rows keep whatever color their texts
		// already have.
		if(playerTeam) {

			teamName.color = playerTeamTextColor;
			totlaMatches.color = playerTeamTextColor;
			won.color = playerTeamTextColor;
			lost.color = playerTeamTextColor;
			totalPoints.color = playerTeamTextColor;
		}
	}
}
