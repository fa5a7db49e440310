/*
 * Keeps one side's bowling figures, keyed by bowler id. Deliveries arrive through int-run or
 * BallResult overloads for regular and illegal balls, and only regular balls add to the ball
 * count. Unlike the batting card, there are no team totals here. After the innings,
 * UpdatePlayerStats writes every entry into its player's history, and getTopScorers ranks the
 * bowlers by wickets.
 */
using System;
using System.Collections.Generic;
using CoreData;
using UnityEngine;

namespace ScoreCard
{
    [Serializable]
    public class BowlingScoreCard
    {
		[SerializeField]
        private IPlayerManager playerManager;

		[SerializeField]
        private Dictionary<int, BowlingSCEntry> entries;
        
        public BowlingScoreCard(IPlayerManager playerManager)
        {
            this.playerManager = playerManager;
            this.entries = new Dictionary<int, BowlingSCEntry>();
        }

        public void AddNewEntry(int playerId)
        {
			if (!entries.ContainsKey(playerId))
			{
				BowlingSCEntry ne = new BowlingSCEntry(playerId);
				entries.Add(playerId, ne);
			}
        }

        public BowlingSCEntry getEntry(int playerId)
        {
            if(entries.ContainsKey(playerId))
            {
                return entries[playerId];
            }
            return null;
        }

        public Dictionary<int, BowlingSCEntry> getAllEntries()
        {
            return entries;
        }

        /// <summary>
        /// Adds a maiden only for a known id. This method does not check whether the over was
        /// actually a maiden.
        /// </summary>
        public void MaindenTaken(int playerId)
        {
            if(entries.ContainsKey(playerId))
            {
                entries[playerId].MaidenTaken += 1;
            }
        }

        /// <summary>
        /// In the int overloads, -1 means a wicket with no runs conceded, and any other value is
        /// runs given.
        /// </summary>
        public void UpdateRegularDelivery(int playerId, int run)
        {            
            if(entries.ContainsKey(playerId))
            {
                if(run == -1)
                {
                    entries[playerId].WicketTaken += 1;
                }
                else
                {
                    entries[playerId].RunGiven += run;
                } 
                entries[playerId].BallDone += 1;
            }
        }

        public void UpdateIllegalDelivery(int playerId, int run)
        {
            if(entries.ContainsKey(playerId))
            {
                if(run == -1)
                {
                    entries[playerId].WicketTaken += 1;
                }
                else
                {
                    entries[playerId].RunGiven += run;
                } 
            }
        }

        /// <summary>
        /// In the BallResult overloads, a single ball can both take a wicket and concede runs, and
        /// both are charged to the bowler.
        /// </summary>
        public void UpdateRegularDelivery(int playerId, BallResult ballResult)
        {
			if (entries.ContainsKey (playerId)) {
				if (ballResult.isWicket) {
					entries [playerId].WicketTaken += 1;
				}
				entries [playerId].RunGiven += ballResult.run;
				entries [playerId].BallDone += 1;
			}
        }

        /// <summary>
        /// Charges the bowler one extra run for the illegal delivery: an illegal ball hit for 4
        /// costs 5. The int overload adds only the run value passed in.
        /// </summary>
        public void UpdateIllegalDelivery(int playerId, BallResult ballResult)
        {
			if (entries.ContainsKey (playerId)) {
				if (ballResult.isWicket) {
					entries [playerId].WicketTaken += 1;
				}
				entries [playerId].RunGiven += (ballResult.run + 1);
			}
        }

		/// <summary>
		/// Each call adds the figures to the players' histories again. Every id in the map must be
		/// known to the player manager.
		/// </summary>
		public void UpdatePlayerStats()
		{
            foreach(int id in entries.Keys)
            {
                IPlayer player = playerManager.getPlayer(id);
                entries[id].UpdateStats(player);
            }
		}

		public void Dump()
		{
		}

		/// <summary>
		/// Returns the list of players with the three highest wicket takers first, in descending order
		/// </summary>
		/// <returns>The top scorers.</returns>
		public List<int> getTopScorers()
		{
			List<int> topScorers = new List<int> ();
			List <int> scores = new List<int>();

			SortLists (topScorers, scores);
			return topScorers;
		}

		/// <summary>
		/// Only three bubble passes run, so only the first three places end up sorted and the rest
		/// stay partly ordered. With fewer than three entries, the extra passes do nothing.
		/// Example: wickets A 1, B 4, C 2, D 3 give B, D, C, A.
		/// </summary>
		private void SortLists(List <int> topScorers, List<int> scores)
		{
			foreach(int playerId in entries.Keys){
				scores.Add(entries[playerId].WicketTaken);
				topScorers.Add(playerId);
			}

			for (int iNdx = 0; iNdx < 3; iNdx++) {
				for(int jNdx = scores.Count - 1; jNdx > iNdx; jNdx--)
				{
					if (scores[jNdx] > scores[jNdx - 1]) {
						int tScore = scores[jNdx];
						scores[jNdx] = scores[jNdx - 1];
						scores[jNdx - 1] = tScore;

						tScore = topScorers[jNdx];
						topScorers[jNdx] = topScorers[jNdx - 1];
						topScorers[jNdx - 1] = tScore;
					}
				}
			}
		}
    }
}
