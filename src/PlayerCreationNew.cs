/*
 * Runs the player-creation screen. It copies country data into an index-keyed dictionary sorted by
 * name, hands the entries to the flag panel, and keeps a pending PlayerInfoTemp with country,
 * team, name and jersey color. The flag, team and color panels call GetSelectedCountry,
 * SelectedTeam and SelectedFromPanel to update that record. Confirming passes the record to the
 * game controller, sends an analytics event and loads the data-loading scene. Awake fills the flag
 * panel, whose Start reads those entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerCreationNew : MonoBehaviour, IBackButtonSubscriber
{
    public CountryData countryData;
    public FlagPanel flagPanel;
    public JerseyColorSelection jerseyColor;
    public TeamPanel teamPanel;

    private GameController controller;

    public InputField enterNameField;
    public Button confirmButton;
    public GameObject buttonAnimation;
    public Animator nameTextAnim;
    public Animator fielder;

    private PlayerInfoTemp playerInfo;

    private int countryIndex;
    private int teamIndex;

    private CoreData.Trio selectedColor;

    private IAudioController audioController;

    /// <summary>
    /// Keyed by position after sorting, 0..n-1.
    /// </summary>
    private Dictionary<int, CountryInfos> countryInfos;
    void Awake()
    {
        controller = GameController.Controller();
        playerInfo = new PlayerInfoTemp();
        selectedColor = new CoreData.Trio();
        countryInfos = new Dictionary<int, CountryInfos>();
        countryIndex = 0;
        teamIndex = 0;
        // Sorting must come before SetCountryName, so the flag panel gets the entries in sorted
        // order.
        SortData();
        SetCountryName();
        audioController = AudioController.GetAudioController();
    }

    

    private void Start()
    {
        BackButtonController.backController.AddSubscriber(this);
        // The starting record uses country 0 and team 0, which are the first flag and team shown.
        playerInfo.jerseyColor = SetJerseyColor(countryInfos[countryIndex].teams[teamIndex].jerseyColor);
        playerInfo.teamName = countryInfos[countryIndex].teams[teamIndex].fullName;
        playerInfo.countryName = countryInfos[countryIndex].countryName;

        confirmButton.interactable = false;
        enterNameField.onValueChanged.AddListener((string a) =>
        {
            ValueChangeCheck();
        });
        confirmButton.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            ProceedToGame();
        });

        fielder.SetFloat("idleType", 10);

    }

    public void ResetColor()
    {
        playerInfo.jerseyColor = SetJerseyColor(countryInfos[countryIndex].teams[teamIndex].jerseyColor);
        jerseyColor.SetResetColor(playerInfo.jerseyColor);
    }
    private void ValueChangeCheck()
    {
        // Any non-empty text, spaces included, enables confirm and stores the name. Clearing the
        // field disables confirm but keeps the last stored name.
        if(enterNameField.text.Length > 0)
        {
            confirmButton.interactable = true;
            buttonAnimation.SetActive(true);
            nameTextAnim.enabled = false;
            playerInfo.playerName = enterNameField.text;

            nameTextAnim.GetComponent<Text>().color = Color.yellow;
        }
        else
        {
            confirmButton.interactable = false;
            buttonAnimation.SetActive(false);
        }
    }

    private void SetCountryName()
    {
        for (int i = 0; i < countryInfos.Count; i++)
        {
            flagPanel.SetCountryName(i, countryInfos[i], this);
        }
    }

    /// <summary>
    /// Setting teamIndex to 0 and rebuilding the team panel keeps the team choice inside the new
    /// country's list; teams[0] is read, so every country needs at least one team.
    /// </summary>
    public void GetSelectedCountry(int index)
    {
        countryIndex = index;
        teamIndex = 0;
        var countryInfo = countryInfos[index];
        Debug.Log(countryInfo.countryName);
        jerseyColor.CountrySpecificColor(countryInfos[index].teams[0].jerseyColor, this);
        selectedColor = SetJerseyColor(countryInfos[index].teams[0].jerseyColor);
        playerInfo.countryName = countryInfos[index].countryName;
        playerInfo.teamName = countryInfos[index].teams[0].fullName;
        playerInfo.jerseyColor = SetJerseyColor(countryInfos[index].teams[0].jerseyColor);
        SetTeamName(index);
        
    }

    public void SelectedFromPanel(CoreData.Trio trio)
    {
        selectedColor = trio;
        playerInfo.jerseyColor = selectedColor;
    }

    /// <summary>
    /// Turns 0–1 channels into 0–255 integers by rounding up: 0.5 gives 127.5, which becomes 128,
    /// and 0.001 gives 0.255, which becomes 1.
    /// </summary>
    private CoreData.Trio SetJerseyColor(Color jerseyColor)
    {
        var newJersey = new CoreData.Trio
        {
            r = Mathf.CeilToInt(jerseyColor.r * 255),
            g = Mathf.CeilToInt(jerseyColor.g * 255),
            b = Mathf.CeilToInt(jerseyColor.b * 255)
        };
        return newJersey;
    }

    public void SetTeamName(int index)
    {
        // The old names must be cleared first, since TeamPanel.SetTeamName uses Dictionary.Add,
        // which throws on a repeated key.
        teamPanel.ResetList();
        for (int i = 0; i < countryInfos[index].teams.Count; i++)
        {
            teamPanel.SetTeamName(i, countryInfos[index].teams[i].fullName, this);
        }
        teamPanel.ShowTeamName();
    }

    public void SelectedTeam(int count)
    {
        teamIndex = count;
        playerInfo.teamName = countryInfos[countryIndex].teams[count].fullName;
        playerInfo.jerseyColor = SetJerseyColor(countryInfos[countryIndex].teams[count].jerseyColor);
        jerseyColor.CountrySpecificColor(countryInfos[countryIndex].teams[count].jerseyColor, this);
    }

    private void ProceedToGame()
    {
        // The record is handed over before the analytics call and the scene change.
        controller.InitGamePlayer(playerInfo);
        PlayerInfoAnalytics(playerInfo);
        controller.GoToDataLoadingScene();
    }
    private void PlayerInfoAnalytics(PlayerInfoTemp playerInfo)
    {
        var playerCreationData = new ProfileCreationData();
        playerCreationData.playerName = playerInfo.playerName;
        playerCreationData.teamName = playerInfo.teamName;
        playerCreationData.jerseyColor.r = playerInfo.jerseyColor.r;
        playerCreationData.jerseyColor.g = playerInfo.jerseyColor.g;
        playerCreationData.jerseyColor.b = playerInfo.jerseyColor.b;

        FirebaseAnalytics.PlayerCreated(playerCreationData);

    }

    public void SortData()
    {
        for (int i = 0; i < countryData.countryInfos.Count; i++)
        {
            countryInfos.Add(i, countryData.countryInfos[i]);
        }
        Test();
    }

    /// <summary>
    /// Bubble-sorts the dictionary entries by countryName. A neighbour pair is swapped when
    /// string.Compare returns 1, which moves the later name up, and after pass i the last i+1 slots
    /// are settled. E.g. B, A, C becomes A, B, C in the first pass.
    /// </summary>
    private void Test()
    {
        var swap = new CountryInfos();
        for (int i = 0; i < countryInfos.Count - 1; i++)
        {
            for (int j = 0; j < countryInfos.Count - i - 1; j++)
            {
                var countryInfosprev = countryInfos[j];
                if (string.Compare(countryInfosprev.countryName, countryInfos[j + 1].countryName) == 1)
                {
                    swap = countryInfos[j];
                    countryInfos[j] = countryInfos[j + 1];
                    countryInfos[j + 1] = swap;
                }
            }
        }
    }

    /// <summary>
    /// The back key only shows a toast, so it cannot leave this screen.
    /// </summary>
    public void BackPressed()
    {
        ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
    }
}
