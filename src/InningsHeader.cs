/*
 * Shows one innings header: the flag sprite plus the team name, overs played and score, all passed
 * in as ready-made strings.
 */
using UnityEngine.UI;
using UnityEngine;

public class InningsHeader : MonoBehaviour
{
    public Image countryFlag;
    public Text teamName;
    public Text overPlayed;
    public Text score;

    public void ShowInfo(Sprite flag, string teamName ,string overPlayed, string score)
    {
        countryFlag.sprite = flag;
        // The parameters share the fields' names, so this. is needed to reach the Text fields.
        this.teamName.text = teamName;
        this.overPlayed.text = overPlayed;
        this.score.text = score;
    }
}
