using CoreData;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Compares public relations' current and next-upgrade earning per tap and interview duration.
/// </summary>
public class PublicRelationUpgrade : MonoBehaviour
{
    public Text currentEarning;
    public Text nextEarning;
    public Text currentDuration;
    public Text nextDuration;

    public void ShowInfo(PublicRelations publicRelations)
    {
        PRLvlInfo current = publicRelations.GetCurrentPRLvlInfo();
        PRLvlInfo next = publicRelations.GetNextPRLvlInfo();
        currentEarning.text = current.earningPerTap.ToString();
        nextEarning.text = next.earningPerTap.ToString();
        // The duration is in seconds.
        currentDuration.text = current.tappingDuration + " s";
        nextDuration.text = next.tappingDuration + " s";
    }
}
