/*
 * Shows the club house's current and next level side by side: the price increase ranges as text
 * and the negotiation success rate as fill bars and numbers.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreData;

public class ClubHouseUpgrade: MonoBehaviour
{
    public Text currentPrice;
    public Text nextPrice;

    public Image currentNegotiationProbability;
    public Image nextNegotiationProbability;

    public Text currentNegotiation;
    public Text nextNegotiation;

    public void SetInfos(ClubHouse clubHouse)
    {
        ClubHouseInfo current = clubHouse.GetCurrentClubHouseInfo();
        ClubHouseInfo next = clubHouse.GetNextClubHouseInfo();
        currentPrice.text = current.lowerLimitOfIncrease.ToString() + "-" +
                            current.upperLimitOfIncrease.ToString();
        nextPrice.text = next.lowerLimitOfIncrease.ToString() + "-" +
                         next.upperLimitOfIncrease.ToString();
        // The image and negotiation text fields are optional and are skipped when unassigned; the
        // two price texts are always written.
        if (currentNegotiationProbability != null)
        {
            // The rate is read as a percentage; multiplying by 1f forces float division, so 40
            // gives a fillAmount of 0.4 instead of the integer result 0.
            currentNegotiationProbability.fillAmount = (current.negotiationSuccessRate * 1f) / 100f;    
        }

        if (nextNegotiationProbability != null)
        {
            nextNegotiationProbability.fillAmount = (next.negotiationSuccessRate * 1f) / 100f;
        }

        if (currentNegotiation != null)
        {
            currentNegotiation.text = current.negotiationSuccessRate.ToString();
        }

        if (nextNegotiation != null)
        {
            nextNegotiation.text = next.negotiationSuccessRate.ToString();
        }
    }
}
