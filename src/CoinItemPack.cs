/*
 * Shop pack whose consumption adds its quantity straight to the player's total coins.
 */
using UnityEngine;

public class CoinItemPack : CardPack 
{
    public CoinItemPack(string name, int quantity, string cost, string description, string currencyType)
        : base()
    {
        this.imagePath = string.Empty;
        this.name = name;
        this.quantity = quantity;
        this.description = description;
        this.cost = cost;
        // Only the exact code "P" means Pechanium; any other string, including null, prices the
        // pack in energy.
        if (currencyType == "P")
            this.currency = Currency.PECHANIUM;
        else
            this.currency = Currency.ENERGY;
    }

    public override void ConsumeItem()
    {
        GameController.Controller().DataManager.GamePlayer.Inventory.TotalCoin += quantity;
    }
}
