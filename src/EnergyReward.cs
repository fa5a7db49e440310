/*
 * Daily login reward that records an energy amount; its Consume always throws
 * NotSupportedException.
 */
using System;
using UnityEngine;

[Serializable]
public class EnergyReward : DailyLoginReward {

    public EnergyReward(int value) {
        Value = value;
        Name = "Energy";
    }

    public override void Consume() {
        throw new NotSupportedException();
    }
}
