/*
 * Shows the after-season celebration screen and moves on to the season-end congratulations scene
 * when Next is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class AfterSeasonsCelebrationController : MonoBehaviour
{
    public Button NextButton;
    private GameController controller;

    private void Awake()
    {
        controller = GameController.Controller();
    }

    void Start()
    {
        NextButton.onClick.AddListener(() => {
            controller.GoToSeasonEndCongrats();
        });
    }
}
