using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Next moves from the league standings to the rewards summary.
/// </summary>
public class LeagueStandingController : MonoBehaviour
{
    public Button nextButton;
    private GameController controller;
    // Start is called before the first frame update
    void Start()
    {
        controller = GameController.Controller();
        nextButton.onClick.AddListener(() => {
            controller.GoToLeagueRewards();
        });
    }
}
