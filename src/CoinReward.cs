/*
 * Coin daily login reward whose Consume adds Value to the player's coin total, marks itself
 * collected, then saves the player.
 */
using System;
using UnityEngine;

[Serializable]
public class CoinReward : DailyLoginReward {

    public CoinReward(int value) {
        Value = value;
        Name = "Coin";
    }

    public override void Consume() {
        GameController.Controller().DataManager.GamePlayer.Inventory.TotalCoin += Value;
        IsCollected = true;
        // Saving comes last so the stored data holds both the new coin total and the collected
        // flag.
        GameController.Controller().DataManager.SaveGamePlayer();
    }
}
