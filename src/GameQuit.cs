using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The panel that asks whether to quit the game. Its screen shows it and hands it the back key;
/// no, or back, closes it and gives the back key back to the screen.
/// </summary>
public class GameQuit : MonoBehaviour, IBackButtonSubscriber
{
    public Button yesButton;
    public Button noButton;

    void Awake()
    {
        yesButton.onClick.AddListener(() =>
        {
            Application.Quit();
        });

        noButton.onClick.AddListener(() =>
        {
            ClosePanel();
        });
    }

    void ClosePanel()
    {
        AudioController.GetAudioController().PlayCommonSound(CommonSounds.BackButton);
        gameObject.SetActive(false);
        BackButtonController.backController.AddBackSceneSuscriber();
    }

    public void BackPressed()
    {
        ClosePanel();
    }
}
