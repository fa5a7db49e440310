/*
 * Records one bowler's figures for a single innings: balls bowled, runs conceded, wickets and
 * maidens. Stat formats them for display, and UpdateStats adds them to the player's career
 * BowlingHistory. Each call to UpdateStats counts one more innings, so it should run once per
 * innings.
 */
using System;
using CoreData;
using UnityEngine;

namespace ScoreCard
{	
	[Serializable]
    public class BowlingSCEntry
    {
		[SerializeField]
        private int playerId;

		[SerializeField]
        private int ballDone;

		[SerializeField]
        private int runGiven;

		[SerializeField]
        private int wicketTaken;

		[SerializeField]
        private int maidenTaken;
		
		public BowlingSCEntry(int playerId)
        {
            this.playerId = playerId;
            ballDone = 0;
            runGiven = 0;
            wicketTaken = 0;
            maidenTaken = 0;
        }

        public int PlayerId
        {
            get
            {
                return playerId;
            }
        }

        public int BallDone
        {
            get
            {
                return ballDone;
            }
            set
            {
                ballDone = value;
            }
        }

        public int RunGiven
        {
            get
            {
                return runGiven;
            }
            set
            {
                runGiven = value;
            }
        }

        public int WicketTaken
        {
            get
            {
                return wicketTaken;
            }
            set
            {
                wicketTaken = value;
            }
        }

        public int MaidenTaken
        {
            get
            {
                return maidenTaken;
            }
            set
            {
                maidenTaken = value;
            }
        }

        public void UpdateStats(IPlayer player)
        {
            BowlingHistory history = player.BowlingHistory;
            history.SetBall(history.Ball + ballDone);
            history.SetRun(history.Run + runGiven);
            history.SetWicket(history.Wicket + wicketTaken);
            history.SetInnings(history.Innings + 1);

            // Five or more wickets in the innings counts once as a five-wicket haul.
            if(wicketTaken >= 5)
            {
                history.SetFiveWicket(history.FiveWickets + 1);
            }

            // More wickets makes a new best, and equal wickets need fewer runs conceded: 3 for 20
            // replaces 3 for 25. The BestRun value written here is the runs conceded in the best
            // figures.
            if (wicketTaken > history.BestWicket || (wicketTaken == history.BestWicket && runGiven < history.BestRun))
            {
                history.SetBestWicket(wicketTaken);
                history.SetBestRun(runGiven);
            }
        }
        /// <summary>
        /// Example: 3 wickets, 24 runs and 23 balls gives "3 - 24 (3.5)", with overs shown as
        /// completed overs and extra balls.
        /// </summary>
        public string Stat()
        {
            return wicketTaken + " - " + runGiven + " (" + (ballDone/6) + "." + (ballDone%6) + ")";
        }
    }
}
