/*
 * Records one batter's figures for a single innings: runs, balls faced, fours, sixes and whether
 * they are out. The batting scorecard creates these entries and changes them ball by ball.
 * UpdateStats then adds them to the player's career BattingHistory. Every call to UpdateStats adds
 * the totals and one innings again, so it should run once per finished innings.
 */
using System;
using CoreData;
using UnityEngine;

namespace ScoreCard
{
    [Serializable]
    public class BattingSCEntry
    {
        [SerializeField]
        private bool inningsPlayed;

        [SerializeField]
        private int playerId;

        [SerializeField]
        private int ballFaced;

        [SerializeField]
        private int runTaken;

        [SerializeField]
        private bool isNotOut;

        [SerializeField]
        private int numOfFour;

        [SerializeField]
        private int numOfSix;

		/// <summary>
		/// A new entry starts as not out with its innings not yet played; isNotOut becomes false
		/// only when the scorecard records a dismissal.
		/// </summary>
		public BattingSCEntry(int playerId)
        {
            this.playerId = playerId;
            this.inningsPlayed = false;
            this.ballFaced = 0;
            this.runTaken = 0;
            this.isNotOut = true;
            this.numOfFour = 0;
            this.numOfSix = 0;
        }
        public int PlayerId
        {
            get
            {
                return playerId;
            }
        }

        public bool InningsPlayed
        {
            get
            {
                return inningsPlayed;
            }
            set
            {
                inningsPlayed = value;
            }
        }

        public int BallFaced
        {
            get
            {
                return ballFaced;
            }
            set
            {
                ballFaced = value;
            }
        }

        public int RunTaken
        {
            get
            {
                return runTaken;
            }
            set
            {
                runTaken = value;
            }
        }

        public bool IsNotOut
        {
            get
            {
                return isNotOut;
            }
            set
            {
                isNotOut = value;
            }
        }

        public int NumOfFour
        {
            get
            {
                return numOfFour;
            }
            set
            {
                numOfFour = value;
            }
        }

        public int NumOfSix
        {
            get
            {
                return numOfSix;
            }
            set
            {
                numOfSix = value;
            }
        }

        /// <summary>
        /// Adds this innings to the career history in place, reading each current value and writing
        /// back the sum.
        /// </summary>
        public void UpdateStats(IPlayer player)
        {
            BattingHistory history = player.BattingHistory;
            history.SetRun(history.Run + runTaken);
            history.SetBall(history.Ball + ballFaced);
            history.SetFours(history.Fours + numOfFour);
            history.SetSixs(history.Sixs + numOfSix);
            // One innings is counted for every entry passed in, whether or not InningsPlayed was
            // ever set.
            history.SetInnings(history.Innings + 1);

            // A batter who was never dismissed also adds to the career not-out count.
            if (isNotOut)
            {
                history.SetNotOut(history.Notout + 1);
            }

            // A hundred is not also counted as a fifty: a score of 120 adds only to Hundreds, and
            // 75 adds only to Fifties.
            if (runTaken >= 100)
            {
                history.SetHundreds(history.Hundreds + 1);
            }
            else if (runTaken >= 50)
            {
                history.SetFifties(history.Fifties + 1);
            }

            // A new best needs more runs, or the same runs off fewer balls. With a best of 50 off
            // 40 balls, 50 off 35 replaces it but 50 off 45 does not.
            if (runTaken > history.BestRun || (runTaken == history.BestRun && ballFaced < history.BallForBestRun))
            {
                history.SetBestRun(runTaken);
                history.SetBallForBestRun(ballFaced);                
            }
        }
    }
}
