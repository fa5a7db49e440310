/*
 * Daily login reward that records a gold card amount; its Consume always throws
 * NotSupportedException.
 */
using System;
using UnityEngine;

[Serializable]
public class GoldCardReward : DailyLoginReward {

    public GoldCardReward(int value) {
        Value = value;
        Name = "Gold Card";
    }

    public override void Consume() {
        throw new NotSupportedException();
    }
}
