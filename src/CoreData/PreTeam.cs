/*
 * Stores one team's record. The id and country are fixed when the team is constructed. The name,
 * short name, league level, strength and world rank points can be set afterwards, along with
 * points earned separately from league and tournament play. TotalPoint adds the two point sources
 * each time it is read, so it always reflects their current values.
 */
using System;
using CoreData;
using UnityEngine;

namespace CoreData
{
    [Serializable]
    public class PreTeam : IPreTeam
    {
        /// <summary>
        /// SerializeField lets Unity store these private fields while the properties below decide
        /// what callers may change.
        /// </summary>
        [SerializeField]
        private int teamId;

        [SerializeField]
        private string countryName;

        [SerializeField]
        private string name;

        [SerializeField]
        private string shortName;

        [SerializeField]
        private LeagueLevel leagueLevel;

        [SerializeField]
        private int pointFromLeague;

        [SerializeField]
        private int pointFromTournament;

        [SerializeField]
        private int teamStrength;

        [SerializeField]
        private int worldRankPoint;

        /// <summary>
        /// Only the id, country and name come in. shortName, leagueLevel, teamStrength and
        /// worldRankPoint keep their default values until their setters are called. The explicit
        /// zeroing of both point fields matches those defaults.
        /// </summary>
        public PreTeam(int teamId, string countryName, string name)
        {
            this.teamId = teamId;
            this.countryName = countryName;
            this.name = name;
            this.pointFromLeague = 0;
            this.pointFromTournament = 0;
        }

        /// <summary>
        /// TeamId and CountryName have no public setter, so code outside the class cannot change
        /// them after construction.
        /// </summary>
        public int TeamId
        {
            get
            {
                return teamId;
            }
        }

        public string CountryName
        {
            get
            {
                return countryName;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string ShortName
        {
            get
            {
                return shortName;
            }
            set
            {
                shortName = value;
            }
        }

        public LeagueLevel LeagueLevel
        {
            get
            {
                return leagueLevel;
            }
            set
            {
                leagueLevel = value;
            }
        }

        public int TeamStrength
        {
            get
            {
                return teamStrength;
            }
            set
            {
                teamStrength = value;
            }
        }

        public int WorldRankPoint
        {
            get
            {
                return worldRankPoint;
            }
            set
            {
                worldRankPoint = value;
            }
        }

        public int PointFromLeague
        {
            get
            {
                return pointFromLeague;
            }
            set
            {
                pointFromLeague = value;
            }
        }

        public int PointFromTournament
        {
            get
            {
                return pointFromTournament;
            }
            set
            {
                pointFromTournament = value;
            }
        }
        
        /// <summary>
        /// Computed on each read, never stored. Example: 12 league points plus 5 tournament points
        /// gives 17.
        /// </summary>
        public int TotalPoint { get { return this.pointFromLeague + this.pointFromTournament; } }
    }
}
