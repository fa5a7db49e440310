/*
 * Holds one team's identity, player rosters and season record as id lists and counters; the
 * private fields carry SerializeField so Unity's serializer stores them. Rosters are plain lists
 * of player ids that the properties hand out live, so callers can replace them or change them in
 * place. RemovePlayer keeps the five rosters consistent by dropping an id from every one. Reset
 * clears the match record while leaving the rosters and the accumulated league and tournament
 * points alone.
 */
using System;
using System.Collections.Generic;
namespace CoreData
{
    [Serializable]
    public class Team : ITeam,IPreTeam
    {
        [UnityEngine.SerializeField] private int teamId;
        [UnityEngine.SerializeField] private string countryName;
        [UnityEngine.SerializeField] private string name;
        [UnityEngine.SerializeField] private string shortName;
        [UnityEngine.SerializeField] private List<int> allPlayers;
        [UnityEngine.SerializeField] private List<int> bowlers;
        [UnityEngine.SerializeField] private List<int> bestEleven;
        [UnityEngine.SerializeField] private List<int> battingLineUp;
        [UnityEngine.SerializeField] private List<int> substitute;
        [UnityEngine.SerializeField] private int numberOfMatches;
        [UnityEngine.SerializeField] private int numberOfWins;
        [UnityEngine.SerializeField] private int numberOfLoss;
        [UnityEngine.SerializeField] private int points;
        [UnityEngine.SerializeField] private float netRunRate;
        [UnityEngine.SerializeField] private int teamStrength;
        [UnityEngine.SerializeField] private LeagueLevel leagueLevel;
        [UnityEngine.SerializeField] private int worldRankPoint;
        /// <summary>
        /// League and tournament points are kept apart from Points and are only summed by
        /// TotalPoint, so Reset can clear the match record without losing them.
        /// </summary>
        [UnityEngine.SerializeField] private int pointFromLeague;
        [UnityEngine.SerializeField] private int pointFromTournament;
        /// <summary>
        /// Starts with an empty record and empty rosters except battingLineUp, which stays null
        /// until BattingLineUp is assigned; countryName and shortName are left for their setters.
        /// </summary>
        public Team(int teamId, string name)
        {
            this.teamId = teamId;
            this.name = name;
            allPlayers = new List<int>();
            bowlers = new List<int>();
            bestEleven = new List<int>();
            substitute = new List<int>();
            numberOfMatches = 0;
            numberOfWins = 0;
            numberOfLoss = 0;
            points = 0;
            netRunRate = 0;
        }
        /// <summary>
        /// Read-only, because the id is fixed at construction and TeamManager looks teams up by it.
        /// </summary>
        public int TeamId
        {
            get { return teamId; }
        }
        public string CountryName
        {
            get { return countryName; }
            set { countryName = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string ShortName
        {
            get { return shortName; }
            set { shortName = value; }
        }

        /// <summary>
        /// No setter, so the list object itself is fixed; members arrive through AddPlayerId or by
        /// editing the returned list.
        /// </summary>
        public List<int> AllPlayers
        {
            get { return allPlayers; }
        }

        public List<int> Bowlers
        {
            get { return bowlers; }
            set { bowlers = value; }

        }
        public List<int> BestEleven
        {
            get { return bestEleven; }
            set { bestEleven = value; }
        }
        public List<int> BattingLineUp
        {
            get { return battingLineUp; }
            set { battingLineUp = value; }
        }
        /// <summary>
        /// Appends without a duplicate check, so an id added twice appears twice, and RemovePlayer
        /// then removes only one copy from each list.
        /// </summary>
        public void AddPlayerId(int playerId)
        {
            allPlayers.Add(playerId);
        }
        public int  NumberOfMatches
        {
            get { return numberOfMatches; }
            set { numberOfMatches = value; }
        }

        public int NumberOfWins
        {
            get { return numberOfWins; }
            set { numberOfWins = value; }
        }

        public int NumberOfLoss
        {
            get { return numberOfLoss; }
            set { numberOfLoss = value; }
        }

        public int Points
        {
            get { return points; }
            set { points = value; }
        }

        public int TeamStrength
        {
            get { return teamStrength; }
            set { teamStrength = value; }
        }

        public LeagueLevel LeagueLevel
        {
            get { return leagueLevel; }
            set { leagueLevel = value; }
        }

        public int WorldRankPoint
        {
            get { return worldRankPoint; }
            set { worldRankPoint = value; }
        }

        public float NetRunRate
        {
            get { return netRunRate; }
            set { netRunRate = value; }
        }

        public List<int> Substitute
        {
            get { return substitute; }
            set { substitute = value; }
        }

        /// <summary>
        /// Sum of the two point sources, e.g. 12 from league plus 8 from tournament gives 20; the
        /// match Points value is not part of it.
        /// </summary>
        public int TotalPoint
        {
            get { return pointFromLeague + pointFromTournament; }
        }

        /// <summary>
        /// Refuses with false when the roster holds exactly 11 ids. Otherwise it removes the first
        /// occurrence of the id from all five lists and returns true even if the id was in none of
        /// them, because List.Remove only reports a missing item. battingLineUp must have been
        /// assigned before this call, because the constructor does not create it.
        /// </summary>
        public bool RemovePlayer(int playerId)
        {
            if (allPlayers.Count == 11)
            {
                // Can't Remove , Could be error;
                return false;
            }
            allPlayers.Remove(playerId);
            bowlers.Remove(playerId);
            bestEleven.Remove(playerId);
            battingLineUp.Remove(playerId);
            substitute.Remove(playerId);
            return true;
        }

        /*
         * it will be used to determine team placement for next level in pre tournament
         * */
        public int PointFromLeague
        {
            get { return pointFromLeague; }
            set { pointFromLeague = value; }
        }

        public int PointFromTournament
        {
            get { return pointFromTournament; }
            set { pointFromTournament = value; }
        }

        /// <summary>
        /// Zeroes the same five record values the constructor sets, leaving the rosters, strength,
        /// league level, world rank points and the league and tournament points untouched.
        /// </summary>
        public void Reset()
        {
            numberOfMatches = 0;
            numberOfWins = 0;
            numberOfLoss = 0;
            points = 0;
            netRunRate = 0;
        }
    }
}
