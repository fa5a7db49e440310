/*
 * Shows one achievement: SetValue fills the name, description, icon and reward texts and shows
 * exactly one of three child panels depending on completion and claim state, and the claim button
 * credits the reward coins and switches the view to the done panel.
 */
using CoreData;
using UnityEngine;
using UnityEngine.UI;

public class AchievementPanel : MonoBehaviour
{
    public Text name;
    public Text description;
    public Image icon;
    [Header("Incomplete")]
    public GameObject incompletepanel;
    public Text remaining;
    public Text rewardAmount;
    [Header("complete")]
    public GameObject completePanel;
    public Text amount;
    public Button completionButton;
    [Header("Done")]
    public GameObject donePanel;

    private Achievement achievement;
    private AchievementInfo achInfo;
    private GameController controller = GameController.Controller();

    /// <summary>
    /// Clears earlier listeners first because the same panel is refilled on every page change;
    /// without this, one click would run every handler added so far and pay the reward several
    /// times.
    /// </summary>
    public void ButtonListener() {
        completionButton.onClick.RemoveAllListeners();
        completionButton.onClick.AddListener(() => {
            // The handler reads the achievement and achInfo fields when clicked, so it pays out
            // for whatever SetValue stored last.
            controller.DataManager.GamePlayer.Inventory.TotalCoin += achievement.reward;
            achInfo.isRewardTaken = true;
            donePanel.SetActive(true);
            completePanel.SetActive(false);
            incompletepanel.SetActive(false);
        } );
    }

    public void SetValue(Achievement achievement,AchievementInfo achInfo, AchEventStatus achStatus) {
        name.text = achievement.name;
        description.text = achievement.description;
        icon.overrideSprite = achievement.sprite;
        this.achievement = achievement;
        this.achInfo = achInfo;
        rewardAmount.text = achievement.reward.ToString();
        amount.text = achievement.reward.ToString();
        // Only the completed-but-unclaimed case wires the claim button; an info marked taken but
        // not completed falls through to the incomplete view.
        if (achInfo.isCompleted && !achInfo.isRewardTaken)
        {
            donePanel.SetActive(false);
            completePanel.SetActive(true);
            incompletepanel.SetActive(false);
            ButtonListener();
        }
        else if(achInfo.isCompleted && achInfo.isRewardTaken) {
            donePanel.SetActive(true);
            completePanel.SetActive(false);
            incompletepanel.SetActive(false);
        }
        else {
            donePanel.SetActive(false);
            completePanel.SetActive(false);
            incompletepanel.SetActive(true);
            // Progress reads as count over target, e.g. an eventCount of 3 with an eventValue of
            // 10 shows 3/10.
            remaining.text = achStatus.eventCount + "/" + achievement.eventValue.ToString();
        }
    }
}
