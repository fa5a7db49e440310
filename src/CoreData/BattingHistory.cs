/*
 * Holds a player's career batting counters for serialization. Each counter can be written through
 * its property or its Set method, and both write the same field. Average and StrikeRate are worked
 * out from run, innings and ball on every read and are never stored.
 */
using System;
using UnityEngine;

namespace CoreData
{
    /// <summary>
    /// Career batting figures. Average and StrikeRate are derived; with nothing played they are NaN
    /// (0 / 0), which the stats screen shows as 0.
    /// </summary>
    [Serializable]
    public class BattingHistory
    {
        /// <summary>
        /// SerializeField keeps these private fields in Unity's serialized data.
        /// </summary>
        [SerializeField]
        private int run;
        [SerializeField]
        private int ball;
        [SerializeField]
        private int innings;
        [SerializeField]
        private int fours;
        [SerializeField]
        private int sixs;
        [SerializeField]
        private int fifties;
        [SerializeField]
        private int hundreds;
        [SerializeField]
        private int notout;
        /// <summary>
        /// bestRun and ballForBestRun are set separately; nothing here keeps them in step.
        /// </summary>
        [SerializeField]
        private int bestRun;
        [SerializeField]
        private int ballForBestRun;

        public int Run { get { return run; } set { run = value; } }
        public int Ball { get { return ball; } set { ball = value; } }
        public int Innings { get { return innings; } set { innings = value; } }
        public int Fours { get { return fours; } set { fours = value; } }
        public int Sixs { get { return sixs; } set { sixs = value; } }
        public int Fifties { get { return fifties; } set { fifties = value; } }
        public int Hundreds { get { return hundreds; } set { hundreds = value; } }
        public int Notout { get { return notout; } set { notout = value; } }
        public int BestRun { get { return bestRun; } set { bestRun = value; } }
        public int BallForBestRun { get { return ballForBestRun; } set { ballForBestRun = value; } }

        /// <summary>
        /// Runs per innings, as Player.UpdatePlayer seeds it: 150 runs in 5 innings average 30.
        /// </summary>
        public float Average
        {
            // The float cast avoids integer division: 7 runs in 2 innings give 3.5, not 3. Runs
            // with zero innings give positive infinity.
            get { return run / (float)innings; }
        }

        /// <summary>
        /// Runs per hundred balls.
        /// </summary>
        public float StrikeRate
        {
            // Multiplying by 100f makes the result a float: 45 runs off 30 balls give 150. Runs
            // with zero balls give positive infinity.
            get { return run * 100f / ball; }
        }

        public void SetRun(int run) { this.run = run; }
        public void SetBall(int ball) { this.ball = ball; }
        public void SetInnings(int innings) { this.innings = innings; }
        public void SetFours(int fours) { this.fours = fours; }
        public void SetSixs(int sixs) { this.sixs = sixs; }
        public void SetFifties(int fifties) { this.fifties = fifties; }
        public void SetHundreds(int hundreds) { this.hundreds = hundreds; }
        public void SetNotOut(int notout) { this.notout = notout; }
        public void SetBestRun(int bestRun) { this.bestRun = bestRun; }
        public void SetBallForBestRun(int ballForBestRun) { this.ballForBestRun = ballForBestRun; }
    }
}
