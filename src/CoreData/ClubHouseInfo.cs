/*
 * Holds clubhouse negotiation figures: a success rate, and lower and upper limits of an increase.
 */
using Com.Google.Android.Gms.Games.Stats;
using Com.Google.Android.Gms.Common.Api;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

namespace CoreData
{
    public struct ClubHouseInfo
    {
        public int negotiationSuccessRate;
        public int lowerLimitOfIncrease;
        public int upperLimitOfIncrease;
    }
}
