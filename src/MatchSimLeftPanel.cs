using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The match screen's left panel: the batting side, its score and overs, the target, and the
/// score card shown at a pause or the innings break, with the score card, resume and
/// next-innings buttons.
/// </summary>
public class MatchSimLeftPanel : MonoBehaviour
{
    public Button scoreCardButton;
    public Button UnPauseButton;
    public Button tapToContinue;

    public Text teamName;
    public Image countryFlag;
    public Text scoreText;
    public Text oversText;
    public Text targetText;

    [Header("score card")]
    public Transform battingRows;
    public Transform bowlingRows;

    /// <summary>
    /// One row, a ScoreCardPlayer, for each batsman and each bowler.
    /// </summary>
    public void ScoreCardUpdate(ScoreCardInfo scoreCardInfo)
    {
        for (int i = 0; i < scoreCardInfo.battingScores.Count; i++)
        {
            battingRows.GetChild(i).GetComponent<ScoreCardPlayer>().UpdatePlayerScoreCard(scoreCardInfo.battingScores[i]);
        }
        for (int i = 0; i < scoreCardInfo.bowlingScores.Count; i++)
        {
            bowlingRows.GetChild(i).GetComponent<ScoreCardPlayer>().UpdatePlayerScoreCard(scoreCardInfo.bowlingScores[i]);
        }
    }

    public void SetAtInningsStart(InningsStartInfo inningsStartInfo)
    {
        teamName.text = inningsStartInfo.teamName;
        countryFlag.sprite = inningsStartInfo.countryFlag;
        scoreText.text = "0/0";
        oversText.text = "0.0";
        // The first innings has no target.
        targetText.text = inningsStartInfo.isFirstInnings ? "1st Innings" : "Target " + inningsStartInfo.target;
    }

    /// <summary>
    /// The score after a ball; in a chase, the runs still needed and the balls left.
    /// </summary>
    public void SetInningsStatus(Minigame.InningsInfo inningsInfo)
    {
        scoreText.text = inningsInfo.runCompleted + "/" + inningsInfo.wicketGone;
        oversText.text = (inningsInfo.ballPlayed / 6) + "." + (inningsInfo.ballPlayed % 6) + " (" + (inningsInfo.totalBall / 6) + ")";
        if (inningsInfo.target > 0)
        {
            int runsNeeded = Mathf.Max(0, inningsInfo.target - inningsInfo.runCompleted);
            int ballsLeft = Mathf.Max(0, inningsInfo.totalBall - inningsInfo.ballPlayed);
            targetText.text = "Need " + runsNeeded + " from " + ballsLeft + " balls";
        }
    }
}
