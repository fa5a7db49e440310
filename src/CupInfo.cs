/*
 * Shows one cup's reward bonus by writing the integer into its text label.
 */
using UnityEngine;
using UnityEngine.UI;

public class CupInfo : MonoBehaviour
{
	public Text reward;
	public Image rewardType;

	public void SetInfo (int rewardBonus)
	{
		reward.text = rewardBonus.ToString ();
	}
}
