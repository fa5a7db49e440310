using System;
using UnityEngine;

namespace CoreData
{
    /// <summary>
    /// Career bowling figures. Average, EconomyRate and StrikeRate are derived; with nothing bowled
    /// they are NaN (0 / 0), which the stats screen shows as 0.
    /// </summary>
    [Serializable]
    public class BowlingHistory
    {
        [SerializeField]
        private int ball;
        [SerializeField]
        private int run;
        [SerializeField]
        private int wicket;
        [SerializeField]
        private int innings;
        [SerializeField]
        private int bestRun;
        [SerializeField]
        private int bestWicket;
        [SerializeField]
        private int fiveWickets;

        public int Ball { get { return ball; } set { ball = value; } }
        public int Run { get { return run; } set { run = value; } }
        public int Wicket { get { return wicket; } set { wicket = value; } }
        public int Innings { get { return innings; } set { innings = value; } }
        public int BestRun { get { return bestRun; } set { bestRun = value; } }
        public int BestWicket { get { return bestWicket; } set { bestWicket = value; } }
        public int FiveWickets { get { return fiveWickets; } set { fiveWickets = value; } }

        /// <summary>
        /// Runs conceded per wicket.
        /// </summary>
        public float Average
        {
            get { return run / (float)wicket; }
        }

        /// <summary>
        /// Runs conceded per over of six balls: 120 runs off 120 balls is an economy of 6.
        /// </summary>
        public float EconomyRate
        {
            get { return run * 6f / ball; }
        }

        /// <summary>
        /// Balls bowled per wicket.
        /// </summary>
        public float StrikeRate
        {
            get { return ball / (float)wicket; }
        }

        /// <summary>
        /// Overs bowled in cricket notation: 125 balls are 20.5 overs.
        /// </summary>
        public string TotalOver()
        {
            return ball / 6 + "." + ball % 6;
        }

        public void SetBall(int ball) { this.ball = ball; }
        public void SetRun(int run) { this.run = run; }
        public void SetWicket(int wicket) { this.wicket = wicket; }
        public void SetInnings(int innings) { this.innings = innings; }
        public void SetBestRun(int bestRun) { this.bestRun = bestRun; }
        public void SetBestWicket(int bestWicket) { this.bestWicket = bestWicket; }
        public void SetFiveWicket(int fiveWickets) { this.fiveWickets = fiveWickets; }
    }
}
