using CoreData;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Compares the stadium's current and next-upgrade energy capacity and energy refill time.
/// </summary>
public class StadiumUpgradeNew : MonoBehaviour
{
    public Text currentCapacity;
    public Text nextCapacity;
    public Text currentRefillTime;
    public Text nextRefillTime;

    public void ShowInfo(Stadium stadium)
    {
        StadiumLvlInfo current = stadium.GetCurrentStadiumLvlInfo();
        StadiumLvlInfo next = stadium.GetNextStadiumLvlInfo();
        currentCapacity.text = current.energyCapacity.ToString();
        nextCapacity.text = next.energyCapacity.ToString();
        // The refill time is in minutes.
        currentRefillTime.text = current.refillTime + " min";
        nextRefillTime.text = next.refillTime + " min";
    }
}
