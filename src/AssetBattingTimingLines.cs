/*
 * Holds float min/max bounds for the perfect, good and early batting timing bands as an editable
 * asset.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "AssetBattingTimingLines", menuName = "Balancing/BattingTimingLines", order = 1)]
public class AssetBattingTimingLines : ScriptableObject {

    public float PERFECT_MIN;
    public float PERFECT_MAX;

    public float GOOD_MIN;
    public float GOOD_MAX;

    public float EARLY_MIN;
    public float EARLY_MAX;
}
