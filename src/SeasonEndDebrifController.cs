/*
 * Shows a season-end debrief bubble with the player's league position and a message chosen by that
 * position, then goes to the league standings when OK is pressed.
 */
using CoreData;
using UnityEngine;
using UnityEngine.UI;

public class SeasonEndDebrifController : MonoBehaviour
{
    private GameController controller;
    public Button OKButton;
    public Text bubbleText;
    private int leaguePosition;

    string temp;
    string output;
    
    string good = "Congratulations for being on top of the league.";
    string bad = "You tried your best but could not make it, better luck next time.";

    private void Awake()
    {
        controller = GameController.Controller();
    }

    void Start()
    {
        OKButton.onClick.AddListener(() => {
            GotoLeagueStanding();
        });

        leaguePosition = GetLeaguePosition();
        OutputDialogue();
    }

    void OutputDialogue()
    {
        temp = " Your League Position: " + leaguePosition; 

        // Positions 1 to 3 get the congratulation and anything higher gets the consolation. For
        // example, position 4 shows the consolation followed by " Your League Position: 4".
        if (leaguePosition > 3)
        {
            output = bad + temp;
        }
        else
        {
            output = good + temp; 
        }
        bubbleText.text = output;
    }

    private void GotoLeagueStanding()
    {
        controller.GoToLeagueStanding();
    }

    private int GetLeaguePosition()
    {
        // Sorting comes first so that the position reflects the current order by points.
        controller.DataManager.TeamManager.SortByPoint();
        int position = controller.DataManager.TeamManager.GetGamePlayerTeamPostion(controller.DataManager.GamePlayer.TeamId);
        return position;
    }

}
