/*
 * Shows the opponent in one league fixture for the game player's team, with its name and country
 * flag. For a completed match it also fires the "complete" animation and turns on one result child
 * of the complete panel. The other scripts call activateFocus to highlight the box and Scaling to
 * fire the "next_match" animation.
 */
using UnityEngine;
using UnityEngine.UI;
using Array = System.Array;
using Random = UnityEngine.Random;

public class SingleLeagueMatchBox : MonoBehaviour
{
    public Text teamName;
    public Image countryFlag;
    public GameObject completePanel;
    Animator animator;
    Text winText, loseText;
    public GameObject glowImage;

    private void Awake()
    {
        // The animator is cached here, so SetMatchData and Scaling must not run before Awake.
        animator = GetComponent<Animator>();
    }

    public void SetMatchData(CoreData.Fixture fixture, CoreData.ITeamManager teamManager)
    {

        int team;

        // If the player's team id matches neither side, the home team is shown.
        if (fixture.Match.HomeTeamId != GameController.Controller().DataManager.GamePlayer.TeamId)
        {
            team = fixture.Match.HomeTeamId;
        }
        else
        {
            team = fixture.Match.AwayTeamId;
        }

        teamName.text = teamManager.getTeam(team).Name;
        countryFlag.sprite = SpriteManager.spriteManager.GetCountryFlag(teamManager.getTeam(team).CountryName);
        if (fixture.Match.IsCompleted)
        {
            animator.SetTrigger("complete");
            completePanel.SetActive(true);
            // Child 0 marks a player win and child 1 a loss: if the player is away and the home
            // side won, child 1 is shown. A false IsHomeTeamWon counts as a win for the away side.
            if (fixture.Match.HomeTeamId == GameController.Controller().DataManager.GamePlayer.TeamId)
            {
                if (fixture.Match.IsHomeTeamWon)
                {
                    completePanel.transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    completePanel.transform.GetChild(1).gameObject.SetActive(true);
                }
            }
            else
            {
                if (fixture.Match.IsHomeTeamWon)
                {
                    completePanel.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    completePanel.transform.GetChild(0).gameObject.SetActive(true);
                }
            }
        }
    }

    internal void activateFocus()
    {
        // Nothing in this class turns the glow off again.
        glowImage.SetActive(true);
    }

    public void Scaling()
    {
        animator.SetTrigger("next_match");
    }
}
