using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The match screen's help panel. It opens with the time scale at zero; closing it, by button or
/// by back key, starts time again and hands the back key back to the scene.
/// </summary>
public class MatchSimHelpSection : MonoBehaviour, IBackButtonSubscriber
{
    public Button closeButton;

    private void Awake()
    {
        closeButton.onClick.AddListener(() => BackPressed());
    }

    public void BackPressed()
    {
        AudioController.GetAudioController().PlayCommonSound(CommonSounds.BackButton);
        gameObject.SetActive(false);
        Time.timeScale = 1;
        BackButtonController.backController.AddBackSceneSuscriber();
    }
}
