/*
 * Fills one scorecard line: Awake finds the name and score Text components by child order (0 and
 * 1), and the update writes the entry's name and performance and colours both with its text
 * colour.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreData;

public class ScoreCardPlayer : MonoBehaviour {

	private Image image;
	private Text playerName;
	private Text score;

	private void Awake()
	{
		playerName = transform.GetChild(0).GetComponent<Text>();
		score = transform.GetChild(1).GetComponent<Text>();
	}

    public void UpdatePlayerScoreCard(ScoreCardSinglePlayer player)
    {
        playerName.text = player.name;
		score.text = player.performance.ToString ();
		score.color = player.textColor;
		playerName.color = player.textColor;
    }
}
