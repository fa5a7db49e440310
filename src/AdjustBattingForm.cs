/*
 * Raises a batsman's contact by CONTACT_INCREASE for every BALL_COUNT balls faced, counting at
 * most BALL_LIMIT balls and capping contact at 100.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "AssetBattingFormAdjust", menuName = "Balancing/BattingFormAdjust", order = 1)]
public class AdjustBattingForm : ScriptableObject
{
    public int BALL_COUNT = 5;
    public int CONTACT_INCREASE = 6;
    public int BALL_LIMIT = 30;

 	public Minigame.Batsman GetAdjustedBatsman(Minigame.Batsman striker){
        int correctedValue= Mathf.Min(striker.ballFaced,BALL_LIMIT);

        // With 17 balls faced the bonus is 3, which adds 18 contact; from 30 balls on the bonus
        // stays at 6.
        int morale_bonus = correctedValue / BALL_COUNT;
        striker.contact = striker.contact + (morale_bonus * CONTACT_INCREASE);
        striker.contact = Mathf.Min(striker.contact,100);
    	return striker;
    }
     
}
