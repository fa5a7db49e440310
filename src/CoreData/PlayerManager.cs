/*
 * Keeps the list of all players and answers queries on it: lookup by id with a linear scan, id
 * allocation, sorted views, a sell price from a grade's price band, and the energy a lineup needs.
 * sortedPlayersByRun and sortedPlayerByWicket sort the shared list in place and return that same
 * list, so the new order lasts for later callers. GetBestBatsman and GetBestBowler take element 0
 * from those results. The team-sorting methods build a new list from the given ids instead.
 */
using System.Collections.Generic;

namespace CoreData
{
    [System.Serializable]
    public class PlayerManager : IPlayerManager
    {
        [UnityEngine.SerializeField]
        List<IPlayer> playerList;
        /// <summary>
        /// The field is static, so one counter is shared by every PlayerManager, and each
        /// constructor call resets it to 0.
        /// </summary>
        [UnityEngine.SerializeField]
        static int index;
        public PlayerManager() {
            this.playerList = new List<IPlayer>();
            index = 0;
        }

        /// <summary>
        /// It will return player of id
        /// </summary>
        /// <param name="playerId"> Player id</param>
        /// <returns>IPlayer</returns>
        public IPlayer getPlayer(int playerId) {
            // Returns the first match in list order, or null. The loop variable is typed Player,
            // so each element is cast to Player.
            foreach (Player player in playerList) {
                if (player.PlayerId == playerId)
                    return player;
            }
            return null;
        }
        /// <summary>
        /// It will add new player into player list
        /// </summary>
        /// <param name="player"> Player to add</param>
        public void AddPlayer(IPlayer player) {
            this.playerList.Add(player);
        }

        public void ClearPlayermanager() {
            playerList.Clear();
        }
        /// <summary>
        ///  It will add list of player into player list 
        /// </summary>
        /// <param name="players"> list of Players</param>
        public void AddPlayers(List<IPlayer> players) {
            this.playerList.AddRange(players);
        }

        /// <summary>
        /// The count is an unused id only while ids are exactly 0 to Count-1.
        /// </summary>
        public int GetPlayerIdToAssign() {
            return this.playerList.Count;
        }
        public int GetPlayerIdToAssignAfterSeasonEnd()
        {

            // If the count is already taken as an id, the list is sorted with SortByID and the
            // method returns the first element's id plus the incremented static index; with first
            // id 0, successive calls give 1, then 2. Otherwise it returns the count.
            if (isIDExist(playerList.Count))
            {
                SortByID sort = new SortByID();
                playerList.Sort(sort);
                index = index + 1;
                return playerList[0].PlayerId + index;
            }
            return this.playerList.Count;
        }
        bool isIDExist(int playerID)
        {
            for (int i = 0; i < playerList.Count; i++)
            {
                if (playerList[i].PlayerId == playerID)
                    return true;
            }
            return false;
        }
        public List<IPlayer> sortedPlayersByRun() {
            SortByRun sort = new SortByRun();
            playerList.Sort(sort);
            return playerList;
        }
        public List<IPlayer> sortedPlayerByWicket() {
            SortByWicket sort = new SortByWicket();
            playerList.Sort(sort);
            return playerList;
        }

        /// <summary>
        /// Each id goes through getPlayer, so an unknown id adds null to the list before sorting.
        /// </summary>
        public List<IPlayer> sortedTeamPlayersByOverallRating(List<int> players) {
            List<IPlayer> teamPlayers = new List<IPlayer>();
            SortByPlayerRating sort = new SortByPlayerRating();
            for (int i = 0; i < players.Count; i++) {
                teamPlayers.Add(getPlayer(players[i]));
            }
            teamPlayers.Sort(sort);
            return teamPlayers;
        }
        public List<IPlayer> sortedTeamPlayersByBowlingRating(List<int> players) {
            List<IPlayer> teamPlayers = new List<IPlayer>();
            SortByBowlingRating sort = new SortByBowlingRating();
            for (int i = 0; i < players.Count; i++) {
                teamPlayers.Add(getPlayer(players[i]));
            }
            teamPlayers.Sort(sort);
            return teamPlayers;
        }
        public List<IPlayer> sortedTeamPlayersByBattingRating(List<int> players) {
            List<IPlayer> teamPlayers = new List<IPlayer>();
            SortByBattingRating sort = new SortByBattingRating();
            for (int i = 0; i < players.Count; i++) {
                teamPlayers.Add(getPlayer(players[i]));
            }
            teamPlayers.Sort(sort);
            return teamPlayers;
        }


        /// <summary>
        /// Interpolates linearly across the grade's band. For example, ratings 40–60 and prices
        /// 1000–2000 with an overall rating of 50 give 1000×10/20 + 1000 = 1500. A rating equal to
        /// the minimum returns the minimum price directly.
        /// </summary>
        public int GetSellPrice(SkillSet skillSet, PlayerGrade grade) {
            int playerPrice = 0;
            int rateDiff = (grade.MaximumRating - grade.MinimumRating);
            int priceDiff = (grade.MaximumPrice - grade.MinimumPrice);
            int playerRatingDiff = (skillSet.getOverallRating() - grade.MinimumRating);
            if (playerRatingDiff != 0)
            {
                playerPrice = (int)(priceDiff * playerRatingDiff * 1f / rateDiff) + grade.MinimumPrice;
            }
            else
            {
                playerPrice = grade.MinimumPrice;
            }
            return playerPrice;
        }

        /// <summary>
        /// Adds up the grade's RequiredEnergy for each listed id; an id listed twice is counted
        /// twice.
        /// </summary>
        public int GetRequireEnergy(List<int> bestEleven) {
            int energy = 0;
            for (int i = 0; i < bestEleven.Count; i++) {
                IPlayer player = getPlayer(bestEleven[i]);
                energy += player.Grade.RequiredEnergy;
            }
            return energy;
        }
        
        /// <summary>
        /// As a side effect, playerList stays sorted by runs after this call.
        /// </summary>
        public IPlayer GetBestBatsman() {
            IPlayer player;
            List<IPlayer> players = sortedPlayersByRun();
            player = players[0];
            return player;
        }

        public IPlayer GetBestBowler() {
            IPlayer player;
            List<IPlayer> players = sortedPlayerByWicket();
            player = players[0];
            return player;
        }
    }
    /// <summary>
    /// Sorts by BattingHistory.Run in descending order, so higher scorers come first. Equal runs
    /// compare as 0, and List.Sort is unstable, so the order of tied players is not kept.
    /// </summary>
    class SortByRun : IComparer<IPlayer>
    {
        public int Compare(IPlayer x, IPlayer y)
        {
            if (x.BattingHistory.Run < y.BattingHistory.Run)
            {
                return 1;
            }
            else if (x.BattingHistory.Run > y.BattingHistory.Run)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }
}
