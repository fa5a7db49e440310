using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The minigame's pause panel, with the team, the innings so far and the score card.
/// </summary>
public class MinigamePause : MonoBehaviour
{
    public Text teamName;
    public Image countryFlag;
    public Text scoreText;
    public Text oversText;

    [Header("score card")]
    public Transform battingRows;
    public Transform bowlingRows;

    public void SetTeamName(string teamName)
    {
        this.teamName.text = teamName;
    }

    public void SetCountryFlag(Sprite flag)
    {
        countryFlag.sprite = flag;
    }

    /// <summary>
    /// One row, a ScoreCardPlayer, for each batsman and each bowler of the score card.
    /// </summary>
    public void SetUIData(ScoreCardInfo scoreCardInfo, Minigame.InningsInfo inningsInfo)
    {
        scoreText.text = inningsInfo.runCompleted + "/" + inningsInfo.wicketGone;
        oversText.text = (inningsInfo.ballPlayed / 6) + "." + (inningsInfo.ballPlayed % 6);
        for (int i = 0; i < scoreCardInfo.battingScores.Count; i++)
        {
            battingRows.GetChild(i).GetComponent<ScoreCardPlayer>().UpdatePlayerScoreCard(scoreCardInfo.battingScores[i]);
        }
        for (int i = 0; i < scoreCardInfo.bowlingScores.Count; i++)
        {
            bowlingRows.GetChild(i).GetComponent<ScoreCardPlayer>().UpdatePlayerScoreCard(scoreCardInfo.bowlingScores[i]);
        }
    }
}
