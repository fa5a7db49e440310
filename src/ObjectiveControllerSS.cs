using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Season-start screen of the board's objectives, which the screen's BoardObjectiveHS lists with
/// their progress. Continue marks the season start as seen and goes on into the stadium.
/// </summary>
public class ObjectiveControllerSS : MonoBehaviour
{
    public Button continueButton;
    private GameController controller;
    private IAudioController audioController;

    void Awake()
    {
        controller = GameController.Controller();
        audioController = AudioController.GetAudioController();
        controller.DataManager.BoardOfDirectors.CheckCompletion();
    }

    void Start()
    {
        continueButton.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            // The new objectives are saved with the flag, which PlayerPrefs keeps at once.
            controller.DataManager.SeasonStart.SeasonStartCheckDone();
            controller.DataManager.SaveData();
            controller.GoToStadiumHomeNew();
        });
    }
}
