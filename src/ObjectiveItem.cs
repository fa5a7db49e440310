/*
 * Fills one season objective row with its description, progress, reward amount and a check mark.
 * Completed goals hide the progress text and show the check, and the caller can show or hide the
 * whole row.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveItem : MonoBehaviour
{
    public Text description;
    public Text requirement;
    public GameObject checkMark;
    public Text reward;

    public void SetItem(SeasonGoals seasonGoal)
    {
        description.text = seasonGoal.GetDescription();
        requirement.text = seasonGoal.GetProgressDetails();
        reward.text = seasonGoal.GetRewardAmount().ToString();

        // The else branch turns the check mark off and the progress text on, so a reused row drops
        // any earlier completed look.
        if (seasonGoal.Complete)
        {
            requirement.gameObject.SetActive(false);
            ShowCheck();
        }
        else
        {
            checkMark.SetActive(false);
            requirement.gameObject.SetActive(true);
        }
    }

    public void ShowCheck()
    {
        checkMark.SetActive(true);
    }

    internal void Hide()
    {
        gameObject.SetActive(false);
    }

    internal void ShowItem()
    {
        gameObject.SetActive(true);
    }
}
