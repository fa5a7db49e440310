using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Grants VIP perks from the running total of premium currency bought. Every getter rereads the
/// total, so a purchase counts on the next call.
/// </summary>
[Serializable]
public class VipController : IVipController
{
    /// <summary>
    /// Example: a total of 600 gives training boost 1, match earning and energy refill 25, facility
    /// and player card reduction 20, and boost card reduction 0.
    /// </summary>
    [SerializeField]
    private int totalPechaniumPurchase;

    [SerializeField]
    private const int LVL_ONE_PURCHASE_AMOUNT = 100;
    [SerializeField]
    private const int LVL_TWO_PURCHASE_AMOUNT = 200;
    [SerializeField]
    private const int LVL_THREE_PURCHASE_AMOUNT = 300;
    [SerializeField]
    private const int LVL_FOUR_PURCHASE_AMOUNT = 500;
    [SerializeField]
    private const int LVL_FIVE_PURCHASE_AMOUNT = 1000;
    [SerializeField]
    private const int LVL_SIX_PURCHASE_AMOUNT = 2000;
    [SerializeField]
    private const int LVL_SEVEN_PURCHASE_AMOUNT = 3000;

    public VipController()
    {
        this.totalPechaniumPurchase = 0;
    }

    /// <summary>
    /// Adds to the lifetime total. Nothing here resets or lowers it except a negative amount.
    /// </summary>
    public void PechniumPurchased(int amount)
    {
        this.totalPechaniumPurchase += amount;
    }

    /// <summary>
    /// Only the first tier gates this, so any total of 100 or more enables the skip.
    /// </summary>
    public bool IsUmpireSkipEnabled()
    {
        if (this.totalPechaniumPurchase >= LVL_ONE_PURCHASE_AMOUNT)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The higher threshold is tested first. Swapped branches would return 1 instead of 2 at 1000
    /// and above.
    /// </summary>
    public int GetTrainingBoost()
    {
        if (this.totalPechaniumPurchase >= LVL_FIVE_PURCHASE_AMOUNT)
        {
            return 2;
        }
        else if (this.totalPechaniumPurchase >= LVL_TWO_PURCHASE_AMOUNT)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    public int GetMatchEarningBoost()
    {
        if (this.totalPechaniumPurchase >= LVL_THREE_PURCHASE_AMOUNT)
        {
            //return match earning boost to 25 % from vip level 3
            return 25;
        }
        else
        {
            return 0;
        }
    }

    public int GetMerchandiseEarningBoost()
    {
        if (this.totalPechaniumPurchase >= LVL_SEVEN_PURCHASE_AMOUNT)
        {
            //return merchandise earning boost to 50 % from vip level 7 (French crown)
            return 50;
        }
        else
        {
            return 0;
        }
    }

    public int GetPrEarningBoost()
    {
        if (this.totalPechaniumPurchase >= LVL_SEVEN_PURCHASE_AMOUNT)
        {
            //return pr earning boost to 50 % from vip level 7 (French crown)
            return 50;
        }
        else
        {
            return 0;
        }
    }

    public int EnergyRefillRateBoost()
    {
        if (this.totalPechaniumPurchase >= LVL_THREE_PURCHASE_AMOUNT)
        {
            //return energy regeneration rate boost by 25 % from vip level 3
            return 25;
        }
        else
        {
            return 0;
        }
    }

    public int FacilityUpgradeCostReduction()
    {
        if (this.totalPechaniumPurchase >= LVL_FOUR_PURCHASE_AMOUNT)
        {
            //return 20 % reduction in cost of upgrading facility from vip level 4 of purchases
            return 20;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Same highest-first order as GetTrainingBoost: 2000 and up gives 40, and 500 to 1999 gives
    /// 20.
    /// </summary>
    public int PlayerCardCostReduction()
    {
        if (this.totalPechaniumPurchase >= LVL_SIX_PURCHASE_AMOUNT)
        {
            return 40;
        }else if (this.totalPechaniumPurchase >= LVL_FOUR_PURCHASE_AMOUNT)
        {
            //return 20 % reduction in cost of getting player card from vip level 4 of purchases
            return 20;
        }
        else
        {
            return 0;
        }
    }

    public int BoostCardCostReduction()
    {
        if (this.totalPechaniumPurchase >= LVL_SIX_PURCHASE_AMOUNT)
        {
            //return 25 % reduction in cost of getting boost card
            return 25;
        }
        else
        {
            return 0;
        }
    }

    public int TrainingTimeReductionRate()
    {
        if (this.totalPechaniumPurchase >= LVL_FIVE_PURCHASE_AMOUNT)
        {
            //return 100 seonds reduction rate in training time 
            return 100;
        }
        else
        {
            return 0;
        }
    }

    public int SuperMeterFillingBoost()
    {
        if (this.totalPechaniumPurchase >= LVL_FIVE_PURCHASE_AMOUNT)
        {
            //return 30 % increase in the rate of filling super meter
            return 30;
        }
        else
        {
            return 0;
        }
    }


}
