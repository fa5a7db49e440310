/*
 * Shows the current season objectives and, on Continue, clears them and returns to the home scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveControllerSE : MonoBehaviour
{
    public List<ObjectiveInfo> objectiveList;
    public Button continueButton;
    private GameController controller;
    private BoardOfDirectors boardOfDirectors;
    private List<SeasonGoals> goalList;
    private IAudioController audioController;
    public Animator mainPanelAnimator;
    public GameObject objectivePanel;

    void Awake()
    {
        controller = GameController.Controller();
        boardOfDirectors = controller.DataManager.BoardOfDirectors;
        goalList = new List<SeasonGoals>();
        // The list from GetCurrentObjectives replaces the empty one just created.
        goalList = boardOfDirectors.GetCurrentObjectives();
        audioController = AudioController.GetAudioController();

    }
    void Start()
    {
        SetSeasonObjective();
        Debug.Log(controller.DataManager.FixtureManager.IsSeasonCompleted());
        Debug.Log(controller.DataManager.FixtureManager.IsLeagueCompleted());
        objectivePanel.SetActive(true);
        mainPanelAnimator.SetTrigger("play");
        continueButton.onClick.AddListener(()=>{
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            // Objectives are cleared before the scene change.
            boardOfDirectors.ResetObjectives();
            controller.GoToHomeScene();
        });
    }

    private void SetSeasonObjective()
    {
        // Entry i shows goal i, so goalList needs at least as many goals as objectiveList has
        // entries.
        for (int i = 0 ; i < objectiveList.Count;i++)
        {
            objectiveList[i].SetInfo(goalList[i]);
        }
    }

}
