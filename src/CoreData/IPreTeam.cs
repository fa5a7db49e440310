/*
 * Describes a team record with a league level, a strength, and ranking points split into league
 * and tournament shares with a read-only total.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;


namespace CoreData
{
    public interface IPreTeam
    {
        int TeamId { get; }
        string Name { get; set; }
        string ShortName { get; set; }
        string CountryName { get; }
        LeagueLevel LeagueLevel { get; set; }
        int TeamStrength { get; set; }
        int WorldRankPoint { get; set; }
        int PointFromLeague { get; set; }
        int PointFromTournament { get; set; }
        int TotalPoint { get; }
    }
    [Serializable]
    public enum LeagueLevel
    {
        /// <summary>
        /// E4 is pinned to 0 and the rest count up in declaration order, so by value E4 &lt; E3
        /// &lt; E2 &lt; S1 and so on up to S6 at 8.
        /// </summary>
        E4=0,
        E3,
        E2,
        S1,
        S2,
        S3,
        S4,
        S5,
        S6
    }
}
