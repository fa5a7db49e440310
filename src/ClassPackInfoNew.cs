/*
 * Drives one selectable pack tile that shows four class percentages, a locked overlay and an info
 * group that fades in and out. SetInfo must run before any click, because both click handlers use
 * the controller and grade it stores. A click plays a sound, reports the selection to the
 * controller, turns on the outline and fades the info in. The isTransiting flag drops any show,
 * hide or selection request made while a fade is running.
 */
using System.Collections;
using System.Collections.Generic;
using CoreData;
using UnityEngine;
using UnityEngine.UI;

public class ClassPackInfoNew : MonoBehaviour
{
    public Text cValue;
    public Text bValue;
    public Text aValue;
    public Text sValue;
    public GameObject lockedBackground;
    public Button lockedButton;

    private CanvasGroup canvasGroup;
    private Button packButton;
    private BuyPlayerController controller;
    public PlayerGradeDistribution distribution;
    private PlayerGrade playerGrade;
    private bool selection = true;
    private IAudioController audioController;
    private bool isTransiting;
    private Outline selectedOutline;

    private void Awake()
    {
        canvasGroup = transform.GetChild(0).GetComponent<CanvasGroup>();
        packButton = GetComponent<Button>();
        isTransiting = false;
        audioController = AudioController.GetAudioController();
        selectedOutline = GetComponent<Outline>();

        // The sound and outline still happen during a fade; only the controller call and the new
        // fade are skipped.
        packButton.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.Notification);
            PackSelected();
            selectedOutline.enabled = true;
            ShowInfo();
        });
        // Passes this tile's grade to the controller, which SetInfo must have set.
        lockedButton.onClick.AddListener(() => { controller.ShowLockedInfo(playerGrade); });
    }

    /// <summary>
    /// Stores the references and writes each percentage with a "%" suffix, so classC of 40 shows
    /// "40%".
    /// </summary>
    public void SetInfo(PlayerGradeDistribution gradeDistribution, BuyPlayerController controller,
        PlayerGrade playerGrade)
    {
        this.controller = controller;
        distribution = gradeDistribution;
        this.playerGrade = playerGrade;
        cValue.text = gradeDistribution.classC + "%";
        bValue.text = gradeDistribution.classB + "%";
        aValue.text = gradeDistribution.classA + "%";
        sValue.text = gradeDistribution.classS + "%";
    }

    public void ShowInfo()
    {
        if (!isTransiting)
            StartCoroutine(FadeIn());
    }

    public void HideInfo()
    {
        if (!isTransiting)
            StartCoroutine(FadeOut());
    }

    IEnumerator FadeIn()
    {
        isTransiting = true;
        // From alpha 0 this takes about 20 frames at 0.05 per frame, then the alpha is set to
        // exactly 1 to remove float drift.
        while (canvasGroup.alpha < 0.99f)
        {
            canvasGroup.alpha += 0.05f;
            yield return new WaitForEndOfFrame();
        }

        canvasGroup.alpha = 1f;
        isTransiting = false;
    }

    IEnumerator FadeOut()
    {
        isTransiting = true;
        // Mirrors FadeIn, stepping down until alpha falls to 0.01 or below, then setting it to
        // exactly 0.
        while (canvasGroup.alpha > 0.01f)
        {
            canvasGroup.alpha -= 0.05f;
            yield return new WaitForEndOfFrame();
        }

        canvasGroup.alpha = 0;
        isTransiting = false;
    }

    private void PackSelected()
    {
        if (!isTransiting)
            controller.ClassSelected(this, selection, playerGrade);
    }

    public void OutlineReset()
    {
        selectedOutline.enabled = false;
    }

    public void UnlockClass()
    {
        // Only hides the overlay; nothing in this class shows it again.
        lockedBackground.SetActive(false);
    }
}
