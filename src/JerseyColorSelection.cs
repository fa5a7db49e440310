/*
 * Connects a row of color buttons and a reset button to the jersey painter on the same object and
 * to the player-creation controller. A color pick clears all button highlights, repaints the
 * jersey, stores the color in the controller and plays a tap sound. The controller is set only
 * through CountrySpecificColor, which must run before any reset or color press, since both call
 * into it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JerseyColorSelection : MonoBehaviour
{
    private List<ColorButton> colorButtonList;

    private IAudioController audioController;

    private PaintJersey paintJersey;

    private PlayerCreationNew controller;

    public Button resetColorButton;
    void Awake()
    {
        audioController = AudioController.GetAudioController();
        colorButtonList = new List<ColorButton>();
        paintJersey = transform.GetComponent<PaintJersey>();
        GetButtons();
    }

    private void Start()
    {
        resetColorButton.onClick.AddListener(() =>
        {
            controller.ResetColor();
            AllButtonNormal();
        });
    }

    private void GetButtons()
    {
        // Child 0 is skipped, so child k+1 becomes list index k, and each button gets this panel
        // as its controller.
        for (int i = 1; i < transform.childCount; i++)
        {
            

            colorButtonList.Add(transform.GetChild(i).GetComponent<ColorButton>());
            colorButtonList[i - 1].SetController(this);
        }

    }

    public void SetColor(CoreData.Trio selectedColor)
    {
        AllButtonNormal();
        paintJersey.SetBowlerTexture(selectedColor);
        controller.SelectedFromPanel(selectedColor);
        audioController.PlayCommonSound(CommonSounds.ButtonTap);
    }

    private void AllButtonNormal()
    {
        // Runs over the same child range as GetButtons, so the list indexes line up.
        for (int i = 1; i < transform.childCount; i++)
        {
            colorButtonList[i - 1].ButtonNormal();
        }
    }

    public void CountrySpecificColor(Color color, PlayerCreationNew controller)
    {
        this.controller = controller;
        paintJersey.SetBowlerTexture(color);
        AllButtonNormal();
    }

    /// <summary>
    /// Repaints without going through the controller, because the controller has already reset its
    /// own stored color.
    /// </summary>
    internal void SetResetColor(CoreData.Trio jerseyColor)
    {
        paintJersey.SetBowlerTexture(jerseyColor);
        audioController.PlayCommonSound(CommonSounds.ButtonTap);
    }
}
