/*
 * Shows batting and bowling ratings for the opponent and the player's team. The player's figures
 * are colored red when below the opponent's and green otherwise. SetTeamInfo should run first,
 * because the comparison uses the stored op1 and op2, which are 0 before it is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamInfoPanel : MonoBehaviour {

	public Text opponentTeamName;
	public Text opponentBattingRating;
	public Text opponentBowlingRating;
    public Text myBattingRating;
    public Text myBowlingRating;
	private int op1,op2;
    private Color fixRed = new Color(1f, 0f, 0f, 1f);

    
	void Awake () 
	{
	}

	internal void SetTeamInfo(int p1, int p2)
	{
		opponentBattingRating.text = p1.ToString();
        opponentBowlingRating.text = p2.ToString();
        op1 = p1;
        op2 = p2;
    }

    internal void setPlayerTeamInfo(int p1, int p2)
    {
        myBattingRating.text = p1.ToString();
        myBowlingRating.text = p2.ToString();
        // Ties count as green: 50 against an opponent's 50 is not below it, so it is colored
        // green.
        if (p1 < op1)
        {
            myBattingRating.color = fixRed;
        }
        else {
            myBattingRating.color = Color.green;
        }
        if (p2 < op2)
        {
            myBowlingRating.color = fixRed;
        }
        else {
            myBowlingRating.color = Color.green;
        }
    }

}
