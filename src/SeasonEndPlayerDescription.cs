/*
 * Switches a season-end card between the best batsman's and the best bowler's figures. Start wires
 * the two buttons so that each one shows its stats panel, hides the other, puts the stored name in
 * the shared name label and swaps the button sprites to mark the active tab. SetBestPlayer has to
 * run before a tab is selected, or the name label is given an unset string.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeasonEndPlayerDescription : MonoBehaviour
{
	public Text playerName;

	[Header ("Batsman")]
	public GameObject batsmanPanel;

	public Text batsmanMatchPlayed;
	public Text batsmanTotalRun;
	public Text batsmanStrikeRate;
	public Text batsmanAverage;
	public Text batsmanFifty;
	public Text batsmanHundred;
	public Text batsmanBestScore;

	[Header ("Bowler")]
	public GameObject bowlerPanel;

	public Text bowlerMatchPlayed;
	public Text bowlerTotalWicket;
	public Text bowlerEcon;
	public Text bowlerAverage;
	public Text bowler5Ws;

	[Header ("Buttons")]
	public Button batButton;

	public Button ballButton;

	[Header ("Sprites")]
	public Sprite active;

	public Sprite inactive;

	/// <summary>
	/// These are cached by SetBestPlayer. The label only picks them up when a tab is selected, not
	/// when they change.
	/// </summary>
	string bestBatsmanName;
	string bestBowlerName;

	void Start ()
	{
		batButton.onClick.AddListener (() => {
			SelectBatsman ();
		});

		ballButton.onClick.AddListener (() => {
			SelectBowler ();
		});
	}

    public void SetBestPlayer(string batsman,string bowler)
	{
		bestBatsmanName = batsman;
		bestBowlerName = bowler;
	}

	public void SelectBatsman ()
	{
		batsmanPanel.SetActive (true);
		bowlerPanel.SetActive (false);
		playerName.text = bestBatsmanName;
		// overrideSprite takes precedence over the Image's own sprite, so the active look stays
		// until the other tab replaces it.
		batButton.image.overrideSprite = active;
		ballButton.image.overrideSprite = inactive;
	}

	public void SelectBowler ()
	{
		batsmanPanel.SetActive (false);
		bowlerPanel.SetActive (true);
		playerName.text = bestBowlerName;
		ballButton.image.overrideSprite = active;
		batButton.image.overrideSprite = inactive;
	}
}
