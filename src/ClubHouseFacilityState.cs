/*
 * Fills four text fields with club house stats: fixed labels, the base price increase range as
 * "low-high", and the negotiation success rate as a plain number.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreData;

public class ClubHouseFacilityState: MonoBehaviour
{
    public Text negotiationChance;
    public Text negotiationChanceValue;
    public Text basePriceIncrease;
    public Text basePriceIncreaseValue;

    public void ShowInfo(ClubHouse clubHouse)
    {
        basePriceIncrease.text = "Base Price Increase :";
        negotiationChance.text = "Negotiation Chance :";
        // Built from the current level's limits, so lower 5 and upper 10 show as "5-10".
        basePriceIncreaseValue.text = clubHouse.GetCurrentClubHouseInfo().lowerLimitOfIncrease.ToString() + "-" +
                                      clubHouse.GetCurrentClubHouseInfo().upperLimitOfIncrease.ToString();
        negotiationChanceValue.text = clubHouse.GetCurrentClubHouseInfo().negotiationSuccessRate.ToString();
    }
}
