/*
 * Fills one world-ranking row with the team's position, country flag, name and world rank points,
 * recoloring the texts when the row is the player's team.
 */
using CoreData;
using UnityEngine;
using UnityEngine.UI;

public class WorldRankRow : MonoBehaviour
{
    public Text serialText;
    public Image countryFlag;
    public Text teamName;
    public Text pointText;

    public void ShowInfo(IPreTeam team, int serialNumber)
    {
        // A serial number of 3 is shown as "3.".
        serialText.text = serialNumber.ToString() + ".";
        countryFlag.sprite = SpriteManager.spriteManager.GetCountryFlag(team.CountryName);
        teamName.text = team.Name;
        pointText.text = team.WorldRankPoint.ToString();
        if (team.TeamId == GameController.Controller().DataManager.GamePlayer.TeamId) {
            // The three texts share this highlight, while the flag image keeps its own colors.
            Color32 color = new Color32(255, 226, 76, 255);
            serialText.color = color;
            teamName.color = color;
            pointText.color = color;
        }
    }
}
