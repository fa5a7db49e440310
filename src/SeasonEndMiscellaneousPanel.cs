/*
 * Groups the season-end labels, assigned in the Inspector, for facility upgrades, player training
 * and earnings split by source.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeasonEndMiscellaneousPanel : MonoBehaviour
{
	public Text facilityUpgraded;
	public Text playerTrained;
	[Header ("Earnings")]
	public Text fromMatches;
	public Text fromPR;
	public Text fromMerchandise;
	public Text fromVideos;
	public Text fromSelling;
	public Text fromSocialMedia;

	void Start ()
	{

	}

	void Update ()
	{

	}
}
