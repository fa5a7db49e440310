/*
 * Shop pack that raises the player's current energy when consumed, priced in Pechanium for code
 * "P" and in coins for anything else.
 */
using UnityEngine;

public class EnergyItemPack : CardPack
{
    public EnergyItemPack(string name, int quantity, string cost, string description, string currencyType)
        : base()
    {
        this.imagePath = string.Empty;
        this.name = name;
        this.quantity = quantity;
        this.description = description;
        this.cost = cost;
        if (currencyType == "P")
            this.currency = Currency.PECHANIUM;
        else
            this.currency = Currency.COIN;
    }

    public override void ConsumeItem()
    {
        // A quantity of -1 marks a full refill, adding MaxEnergy instead of a fixed amount; any
        // other value is added as given.
        if (quantity == -1)
            GameController.Controller().DataManager.GamePlayer.Energy.CurrentEnergy += GameController.Controller().DataManager.GamePlayer.Energy.MaxEnergy;
        else
            GameController.Controller().DataManager.GamePlayer.Energy.CurrentEnergy += quantity;
    }
}
