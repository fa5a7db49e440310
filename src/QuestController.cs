/*
 * Shows the day's quests row by row from the data manager's quest collection. Refresh fills the
 * rows and Collect calls it again after paying a reward. The countdown to new quests is rewritten
 * every frame from the central timer. Closing, by its button or the back key, hides the panel and
 * returns the back key to the screen.
 */
using CoreData;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The daily quests panel: one row for each of the day's quests with its progress and reward, a
/// collect button once a quest is done, the coins earned today and the time until new quests.
/// </summary>
public class QuestController : MonoBehaviour, IBackButtonSubscriber
{
    /// <summary>
    /// Parallel lists: index i of each belongs to quest row i, and Refresh reads DailyQuests by the
    /// count of descriptions.
    /// </summary>
    public List<Text> descriptions;
    public List<Text> progress;
    public List<Text> rewards;
    public List<Button> collectButtons;
    public List<GameObject> collectedMarks;

    public Text todayEarning;
    public Text newQuestsIn;
    public Button questCloseButton;

    private GameController controller;
    private IAudioController audioController;
    private ICentralTimer centralTimer;

    void Awake()
    {
        controller = GameController.Controller();
        audioController = AudioController.GetAudioController();
        centralTimer = CentralTimer.GetCentralTimer();
        for (int i = 0; i < collectButtons.Count; i++)
        {
            // A copy of i for each button, because a for loop's variable is shared by every lambda
            // and would give all of them its final value.
            int row = i;
            collectButtons[i].onClick.AddListener(() =>
            {
                Collect(row);
            });
        }
        questCloseButton.onClick.AddListener(() =>
        {
            ClosePanel();
        });
    }

    void Update()
    {
        newQuestsIn.text = centralTimer.GetTime(centralTimer.GetRemainingSecondsOfDay());
    }

    /// <summary>
    /// Shows the day's quests as they stand. A done quest offers its reward until it is collected.
    /// </summary>
    public void Refresh()
    {
        List<Quest> quests = controller.DataManager.QuestCollection.DailyQuests;
        IEventManager eventManager = controller.DataManager.EventManager;
        for (int i = 0; i < descriptions.Count; i++)
        {
            descriptions[i].text = quests[i].Description;
            progress[i].text = quests[i].GetProgressText(eventManager);
            rewards[i].text = quests[i].Reward.ToString();
            // Shown only while the quest is done and not yet collected, so the panel cannot pay
            // one quest twice.
            collectButtons[i].gameObject.SetActive(quests[i].IsCompleted(eventManager) && !quests[i].IsCollected);
            collectedMarks[i].SetActive(quests[i].IsCollected);
        }
        todayEarning.text = controller.DataManager.QuestCollection.DailyQuestEarning.ToString();
    }

    void Collect(int row)
    {
        Quest quest = controller.DataManager.QuestCollection.DailyQuests[row];
        audioController.PlayCommonSound(CommonSounds.CoinsAdded);
        // The reward goes in before the quest is marked and both saves run, so the saved coins and
        // the collected flag agree; analytics gets the new total.
        controller.GetPlayerInventory().TotalCoin += quest.Reward;
        quest.Collected();
        RGAnalyticsController.HUDMenusQuest("Daily_Quest", quest.Reward, controller.GetPlayerInventory().TotalCoin);
        controller.DataManager.SaveDailyQuest();
        controller.DataManager.SaveGamePlayer();
        controller.UpdateInventory();
        Refresh();
    }

    void ClosePanel()
    {
        audioController.PlayCommonSound(CommonSounds.BackButton);
        gameObject.SetActive(false);
        BackButtonController.backController.AddBackSceneSuscriber();
    }

    public void BackPressed()
    {
        ClosePanel();
    }
}
