/*
 * Holds small data records: a serializable integer r, g, b Trio (used as a jersey colour in
 * PlayerInfoTemp), training limits, and stadium energy capacity with its refill time.
 */
using UnityEngine;
using System;

namespace CoreData
{
    [Serializable]
    public struct Trio
    {
        public int r;
        public int g;
        public int b;
    }
    public struct TrainingInfo
    {
        public int trainingLimit;
        public int maxTrainablePlayer;
    }
    public struct StadiumLvlInfo
    {
        public int energyCapacity;

        public float refillTime;

    }
}
