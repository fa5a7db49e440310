/*
 * Pechanium daily login reward whose Consume adds Value to the player's Pechanium total, marks
 * itself collected, then saves the player.
 */
using System;
using UnityEngine;

[Serializable]
public class PechaniumReward : DailyLoginReward {

    public PechaniumReward(int value) {
        Value = value;
        Name = "Pechanium";
    }

    public override void Consume() {
        GameController.Controller().DataManager.GamePlayer.Inventory.TotalPechanium += Value;
        IsCollected = true;
        GameController.Controller().DataManager.SaveGamePlayer();
    }
}
