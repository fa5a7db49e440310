/*
 * Shows one team name at a time for the current country and lets the left and right buttons step
 * through them, reporting each new index to the controller's SelectedTeam. The controller refills
 * the panel by calling ResetList, then SetTeamName once per team, then ShowTeamName. ShowTeamName
 * displays index 0 and sets the buttons from the team count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TeamPanel : MonoBehaviour
{
    private Dictionary<int, string> teamNameList;
    private PlayerCreationNew controller;

    public Button leftButton;
    public Button rightButton;
    public Text teamName;

    /// <summary>
    /// Index of the team shown, also its key in teamNameList.
    /// </summary>
    private int count;

    private IAudioController audioController;
    private void Awake()
    {
        teamNameList = new Dictionary<int, string>();
        count = 0;
        audioController = AudioController.GetAudioController();
    }

    public void SetTeamName(int i, string name, PlayerCreationNew controller)
    {
        this.controller = controller;
        teamNameList.Add(i, name);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Display starts at the first team, so left starts disabled.
        leftButton.interactable = false;

        leftButton.onClick.AddListener(() =>
        {
            if (count > 0)
            {
                count--;
                teamName.text = teamNameList[count];
                rightButton.interactable = true;
                controller.SelectedTeam(count);
                if(count == 0)
                {
                    leftButton.interactable = false;
                }
            }
            else
            {
                leftButton.interactable = false;
            }
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            
        });

        rightButton.onClick.AddListener(() =>
        {
            // count is advanced before the lookup, and right is disabled on reaching the last
            // index; e.g. with 3 teams, presses go 0 to 1 to 2 and then right turns off.
            if (count < teamNameList.Count)
            {
                count++;
                teamName.text = teamNameList[count];
                leftButton.interactable = true;
                controller.SelectedTeam(count);
                if (count == teamNameList.Count - 1)
                {
                    rightButton.interactable = false;
                }
            }
            else
            {
                rightButton.interactable = false;
            }
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
        });
    }

    /// <summary>
    /// Must run before refilling, because SetTeamName throws on a repeated key; it also puts the
    /// shown index back to 0.
    /// </summary>
    public void ResetList()
    {
        teamNameList.Clear();
        count = 0;
    }

    internal void ShowTeamName()
    {
        teamName.text = teamNameList[count];
        // With a single team both buttons are disabled.
        if(teamNameList.Count > 1)
        {
            leftButton.interactable = false;
            rightButton.interactable = true;
        }
        else
        {
            leftButton.interactable = false;
            rightButton.interactable = false;
        }
    }
}
