/*
 * Daily login reward that records a bronze card amount; its Consume always throws
 * NotSupportedException.
 */
using System;
using UnityEngine;

[Serializable]
public class BronzeCardReward : DailyLoginReward {

    public BronzeCardReward(int value) {
        Value = value;
        Name = "Bronze Card";
    }

    public override void Consume() {
        throw new NotSupportedException();
    }
}
