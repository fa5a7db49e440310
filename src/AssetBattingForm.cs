/*
 * Stores three designer-set integer values for batting form as an asset.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "AssetBattingForm", menuName = "Balancing/BattingForm", order = 1)]
public class AssetBattingForm : ScriptableObject {
	public int BALL_COUNT;
	public int CONTACT_INCREASE;
	public int BALL_LIMIT;
}
