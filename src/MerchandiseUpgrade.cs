using CoreData;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Compares merchandise's current and next-upgrade earning and boost success chance.
/// </summary>
public class MerchandiseUpgrade : MonoBehaviour
{
    public Text currentEarning;
    public Text nextEarning;

    public Image currentBoostChance;
    public Image nextBoostChance;

    public void SetInfos(Merchandise merchandise)
    {
        MerchandiseLvlInfo current = merchandise.GetCurrentMerchandiseLvlInfo();
        MerchandiseLvlInfo next = merchandise.GetNextMerchandiseLvlInfo();
        currentEarning.text = current.earning.ToString();
        nextEarning.text = next.earning.ToString();
        // The chance is a percentage; the bar's fill runs from 0 to 1, so 30 fills 0.3.
        currentBoostChance.fillAmount = current.boostSuccessChance / 100f;
        nextBoostChance.fillAmount = next.boostSuccessChance / 100f;
    }
}
