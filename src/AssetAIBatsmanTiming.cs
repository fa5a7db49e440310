/*
 * Holds designer-editable integer min/max pairs for four AI batsman timing outcomes. The values
 * are created as an asset from the Balancing menu.
 */
using UnityEngine;

[CreateAssetMenu (fileName = "AssetAIBatsmanTiming", menuName = "Balancing/AIBatsmanTiming", order = 1)]
public class AssetAIBatsmanTiming : ScriptableObject {
    public int MISS_MIN = 9;
    public int MISS_MAX = 15;

    public int TOO_EARLY_MIN = 15;
    public int TOO_EARLY_MAX = 20;

    public int EARLY_MIN = 20;
    public int EARLY_MAX = 25;

    public int PERFECT_MIN = 10;
    public int PERFECT_MAX = 20;
}
