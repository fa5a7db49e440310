/*
 * Holds the Inspector references for the season-end summary: the team's record, the user's batting
 * and bowling figures, the miscellaneous totals, the best-player names, the detail buttons, and
 * the continue and share buttons. The class only holds these references and writes nothing to them
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeasonEndUIManager : MonoBehaviour
{
	[Header ("Team Performance")]
	public Text seasonNumber;

	public Text won;
	public Text lost;
	public Text leaguePosition;

	[Header ("User Scores")]
	public Text userName;

	public Text userRuns;
	public Text userWickets;
	public Text userHighestScore;
	public Text userBowlingStrikeRate;

	[Header ("Miscellaneous")]
	public Text facilityUpgraded;

	public Text training;
	public Text totalEarning;

	[Header ("Best Player")]
	public Text bestBatsmanName;

	public Text bestBowlerName;

	[Header ("Detail Buttons")]
	public Button teamButton;

	public Button userButton;
	public Button miscellaneousButton;
	public Button bestPlayerButton;

	[Header ("Common Buttons")]
	public Button continueButton;

	public Button shareButton;

	void Start ()
	{

	}
}
