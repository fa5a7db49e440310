/*
 * Daily login reward that records a silver card amount; its Consume always throws
 * NotSupportedException.
 */
using System;
using UnityEngine;

[Serializable]
public class SilverCardReward : DailyLoginReward {

    public SilverCardReward(int value) {
        Value = value;
        Name = "Silver Cards";
    }

    public override void Consume() {
        throw new NotSupportedException();
    }
}
