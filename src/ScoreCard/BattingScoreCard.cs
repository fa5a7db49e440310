/*
 * Keeps one side's batting scorecard: an entry per batter plus team runs, wickets and legal balls.
 * The match flow adds an entry for each batter, then reports each delivery through the regular or
 * illegal methods. Each of those methods has one overload taking an int run and one taking a
 * BallResult. These route through the private outcome helpers into UpdateRun, which updates the
 * batter and the team run total together. After the innings, UpdatePlayerStats writes every entry
 * into its player's history through the player manager, and getTopScorers ranks the batters by
 * runs.
 */
using System;
using System.Collections.Generic;

using CoreData;
using UnityEngine;

namespace ScoreCard
{
    [Serializable]
    public class BattingScoreCard
    {
		[SerializeField]
		private IPlayerManager playerManager;

        [SerializeField]
		private Dictionary<int, BattingSCEntry> entries;

		[SerializeField]
		private int totalRun;

		[SerializeField]
		private int wicketGone;
		
		[SerializeField]
		private int totalBall;
		
		public BattingScoreCard(IPlayerManager playerManager)
		{
			this.playerManager = playerManager;
			this.entries = new Dictionary<int, BattingSCEntry>();
			this.totalRun = 0;
			this.wicketGone = 0;
			this.totalBall = 0;
		}

		public int TotalRun {
			get
			{
				return totalRun;
			}
		}
		
		public int WicketGone
		{
			get {
				return wicketGone;
			}
		}

		public int TotalBall
		{
			get
			{
				return totalBall;
			}
		}

		/// <summary>
		/// Counts completed overs only, using integer division: 47 balls gives 7.
		/// </summary>
		public int OverGone
		{
			get
			{
				return totalBall / 6;
			}
		}

		/// <summary>
		/// True only at exactly ten wickets.
		/// </summary>
		public bool IsAllOut()
		{
			if (wicketGone == 10)
				return true;
			return false;
		}

        /// <summary>
        /// A repeated id is ignored, so the existing entry and its figures are kept.
        /// </summary>
        public void AddNewEntry(int playerId)
        {
			if (!entries.ContainsKey(playerId))
			{
				BattingSCEntry ne = new BattingSCEntry(playerId);
				entries.Add(playerId, ne);
			}
        }

        /// <summary>
        /// Returns null when the id has no entry.
        /// </summary>
        public BattingSCEntry getEntry(int playerId)
        {
            if(entries.ContainsKey(playerId))
            {
                return entries[playerId];
            }
            return null;
        }

        public void InningsStarted(int playerId)
        {
            if(entries.ContainsKey(playerId))
            {
                entries[playerId].InningsPlayed = true;
            }
        }

        public Dictionary<int, BattingSCEntry> getAllEntries()
        {
			return entries;
        }

        /// <summary>
        /// In this int overload, -1 means a wicket and any other value is runs. A regular ball
        /// counts for both the batter and the team, and the team count still goes up when the id
        /// has no entry.
        /// </summary>
        public void UpdateRegularDelivery(int playerId, int run)
        {            
            if(entries.ContainsKey(playerId))
            {
                BattingSCEntry entry = entries[playerId];
                UpdateBallOutcome(entry, run);
                
                entry.BallFaced += 1;
            }
			totalBall++;
        }

        /// <summary>
        /// Records the batter's runs or wicket, but adds no ball to either the batter's count or
        /// the team's count.
        /// </summary>
        public void UpdateIllegalDeliver(int playerId, int run)
        {
            if(entries.ContainsKey(playerId))
            {
                BattingSCEntry entry = entries[playerId];
                UpdateBallOutcome(entry, run);
            }
        }

        /// <summary>
        /// With a BallResult, a wicket and runs can come from the same ball, because
        /// UpdateBallOutCome applies both.
        /// </summary>
        public void UpdateRegularDelivery(int playerId, BallResult ballResult)
        {
			if (entries.ContainsKey (playerId)) {
				BattingSCEntry entry = entries [playerId];
				UpdateBallOutCome (entry, ballResult);

				entry.BallFaced += 1;
			}
			totalBall++;
        }

        /// <summary>
        /// Adds one extra team run for the illegal delivery itself, but only when the id has an
        /// entry. Example: if 2 are scored, the batter gets 2 and the team total rises by 3.
        /// </summary>
        public void UpdateIllegalDeliver(int playerId, BallResult ballResult)
        {
			if (entries.ContainsKey (playerId)) {
				BattingSCEntry entry = entries [playerId];
				UpdateBallOutCome (entry, ballResult);
				totalRun++;
			}
        }

        /// <summary>
        /// Counts a wicket against this batter without recording any ball or run for them.
        /// </summary>
        public void UpdateRunoutAsNonstriker(int playerId)
        {
            if(entries.ContainsKey(playerId))
            {
                BattingSCEntry entry = entries[playerId];
                entry.IsNotOut = false;
				wicketGone++;
            }
        }

        /// <summary>
        /// Here -1 stands for a wicket with no runs, so this path cannot record a wicket and runs
        /// together.
        /// </summary>
        private void UpdateBallOutcome(BattingSCEntry entry, int run)
        {
            if(run == -1) //wicket
            {
                entry.IsNotOut = false;
				wicketGone++;
            }
            else
            {
                UpdateRun (entry, run);
            }
        }
        private void UpdateBallOutCome(BattingSCEntry entry, BallResult ballResult)
        {
            if(ballResult.isWicket)
            {
                entry.IsNotOut = false;
				wicketGone++;
            }

            UpdateRun(entry, ballResult.run);
        }

        /// <summary>
        /// Boundaries are judged by the run value alone: 4 or 5 counts as a four, and 6 or more
        /// counts as a six.
        /// </summary>
        private void UpdateRun(BattingSCEntry entry, int run)
        {
            entry.RunTaken += run;
            if(run >= 6)
            {
                entry.NumOfSix += 1;
            }
            else if(run >= 4)
            {
                entry.NumOfFour += 1;
            }

			totalRun += run;
        }
        
        /// <summary>
        /// Each call adds the figures again, so it should run once at the end of the innings. The
        /// player manager must return a player for every id in the map.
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
        /// Example: 145 runs, 3 wickets and 100 balls gives "145/3 @ 16".
        /// </summary>
        public string Summary()
        {
            return totalRun + "/" + wicketGone + " @ " + this.OverGone ;
        }

		/// <summary>
		/// Returns the list of player in the descending order of their personal score
		/// </summary>
		/// <returns>The top scorers.</returns>
		public List<int> getTopScorers()
		{
			List<int> topScorers = new List<int> ();
			SortLists (topScorers);

			return topScorers;
		}

		/// <summary>
		/// This is a bubble sort in which every pass moves the largest remaining score up to
		/// position iNdx, and each id is swapped along with its score. The strict &gt; keeps tied
		/// batters in dictionary order. Example: runs A 20, B 55, C 55 give B, C, A.
		/// </summary>
		private void SortLists(List <int> topScorers)
		{
			List <int> scores = new List<int>();

			foreach(int playerId in entries.Keys){
				scores.Add(entries[playerId].RunTaken);
				topScorers.Add(playerId);
			}

			for (int iNdx = 0; iNdx < scores.Count; iNdx++) {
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
