/*
 * Holds the profile of the person playing: name, country, team, energy, inventory, batting and
 * bowling histories, season stats and selection costs, all marked for Unity serialization. The
 * constructor sets the starting state: team id -1, a 25-unit energy pool, an Inventory built from
 * 1200 and 25, and selection costs of 1. SeasonCompleted moves the year forward and raises the
 * selection costs once, when the year reaches 2. Most other members only read or write a single
 * field.
 */
using System;
using UnityEngine;

namespace CoreData
{
    [System.Serializable]
    public class GamePlayer
    {
        [SerializeField]
        string name;
        [SerializeField]
        string playingCountry;
        [SerializeField]
        int teamId;
        [SerializeField]
        Energy energy;
        [SerializeField]
        Inventory inventory;

        //Meta data
        [SerializeField]
        LeagueLevel leagueLevel;
        [SerializeField]
        BattingHistory battingHistory;
        [SerializeField]
        BowlingHistory bowlingHistory;
        [SerializeField]
        int batsmanSelectionCost;
        [SerializeField]
        int bowlerSelectionCost;
        [SerializeField]
        int year;
        [SerializeField]
        int totalCombo;
        /// <summary>
        /// This field is public and is also exposed through JerseyColor, so callers can change it
        /// either way.
        /// </summary>
        [SerializeField]
        public Trio jerseyColor;
        [SerializeField]
        SeasonStat seasonStat;

        /// <summary>
        /// leagueLevel and jerseyColor are not assigned here, so they keep their default or
        /// deserialized values.
        /// </summary>
        public GamePlayer( string name, string country)
        {
            this.name = name;
            playingCountry = country;
            // TeamId stays -1 until the setter assigns a team.
            teamId = -1;
            // Energy's constructor sets current energy to the maximum, so the player starts with
            // all 25 units.
            energy = new Energy(25);
            inventory = new Inventory(1200,25);
            battingHistory = new BattingHistory();
            bowlingHistory = new BowlingHistory();
            batsmanSelectionCost = 1;
            bowlerSelectionCost = 1;
            year = 1;
            seasonStat = new SeasonStat();
            totalCombo = 0;
        }

        //Getters and setters
        public SeasonStat SeasonStat
        {
            get { return seasonStat; }
        }
        public string Name
        {
            get { return name; }
        }
        public Energy Energy
        {
            get { return energy; }
        }
        public Inventory Inventory
        {
            get { return inventory; }
        }
        public int Year
        {
            get { return year; }
        }
        public int TotalCombo
        {
            get { return totalCombo; }
            set { totalCombo = value; }
        }
        public string PlayingCountry
        {
            get { return playingCountry; }
            set { playingCountry = value; }
        }
        public int TeamId
        {
            get { return teamId; }
            set { teamId = value; }
        }
        public LeagueLevel LeagueLevel
        {
            get { return leagueLevel; }
            set { leagueLevel = value; }
        }
        public BattingHistory BattingHistory
        {
            get { return battingHistory; }
            set { battingHistory = value; }
        }
        public BowlingHistory BowlingHistory
        {
            get { return bowlingHistory; }
        }
        public Trio JerseyColor 
        {
            get { return jerseyColor; }
            set { jerseyColor = value; }
        }
        public int  BatsmanSelectionCost
        {
            get { return batsmanSelectionCost; }
        }
        public int BowlerSelectionCost
        {
            get { return bowlerSelectionCost; }
        }
        //Extras
        public void SeasonCompleted() {
            // The costs change only on the step to year 2 (3 for batsmen, 2 for bowlers). Later
            // seasons keep those values, and nothing here sets them back to 1.
            year++;
            if (year == 2) {
                batsmanSelectionCost = 3;
                bowlerSelectionCost = 2;
            }
        }
    }
}
