/*
 * Tracks a growing per-bowler critical rate and builds fixed special-delivery data.
 * ProcessBowlerData is called once per ball: the first call registers the bowler, and later calls
 * count balls and, after a minimum count, add a skill-based increase to the rate.
 * getBowlerCriticalRate and resetDataForBowler need that registration first, or the dictionary
 * lookup throws.
 */
using CoreData;
using System.Collections.Generic;
using UnityEngine;

public class SpecialBallController {

    private Dictionary<IPlayer, BallCriticalRates> criticalRate = new Dictionary<IPlayer, BallCriticalRates>();

    internal void ProcessBowlerData(IPlayer bowler) {
        // A bowler's first call only creates the entry at zero, so that ball is not counted.
        if (criticalRate.ContainsKey(bowler)) {
            updateCriticalData(bowler);
        } else {
            createNewBowlerEntry(bowler);
        }
    }

    private void updateCriticalData(IPlayer bowler) {
        // BallCriticalRates is a class, so changes through this local update the stored entry
        // directly.
        BallCriticalRates ratesForBowler = criticalRate[bowler];
        ratesForBowler.ballDone++;
        // With the default minimum of 2, the increase starts on the third call: creation, then
        // ballDone 1, then ballDone 2.
        if (ratesForBowler.ballDone >= ratesForBowler.minimumNormalBalls) {
            ratesForBowler.criticalRate += getCriticalRateIncrease(bowler.PlayerSkill.Accuracy, bowler.PlayerSkill.Stamina);
        }
    }

    private float getCriticalRateIncrease(Skill accuracy, Skill stamina) {
        float lastBall = 0.2f;
        float firstBall = 0.5f;
        // Adds 0.2 plus 0.15 per 100 skill points of accuracy and of stamina; with 50 and 50 this
        // gives 0.2 + 0.075 + 0.075 = 0.35.
        return lastBall + accuracy.SkillValue * 0.01f * (firstBall - lastBall) / 2 + stamina.SkillValue * 0.01f * (firstBall - lastBall) / 2;
    }

    private void createNewBowlerEntry(IPlayer bowler) {
        criticalRate.Add(bowler, new BallCriticalRates());
    }

    internal float getBowlerCriticalRate(IPlayer bowler) {
        return criticalRate[bowler].criticalRate;
    }

    internal SpecialBallData getRandomSpecialBallDataPacer() {
        return getToeCrusherData();
    }

    private SpecialBallData getToeCrusherData() {
        SpecialBallData ToeCrusher = new SpecialBallData();
        ToeCrusher.ballName = "Toe Crusher";
        ToeCrusher.ballSpeed = 15;
        ToeCrusher.ballSwing = 0;
        // Targets the middle stump, using its world x and z as the 2D position.
        ToeCrusher.ballPosition = new Vector2(RunTimeData.instance.StampController.MiddleStampPosition.x, RunTimeData.instance.StampController.MiddleStampPosition.z);
        return ToeCrusher;
    }

    /// <summary>
    /// Returns the same slower, swingless middle-stump delivery on every call.
    /// </summary>
    internal SpecialBallData getRandomSpecialBallDataSpinner() {
        SpecialBallData SuddenDeath = new SpecialBallData();
        SuddenDeath.ballName = "Sudden Death";
        SuddenDeath.ballSpeed = 11;
        SuddenDeath.ballSwing = 0;
        SuddenDeath.ballPosition = new Vector2(RunTimeData.instance.StampController.MiddleStampPosition.x, RunTimeData.instance.StampController.MiddleStampPosition.z);
        return SuddenDeath;
    }

    internal void resetDataForBowler(IPlayer bowler)
    {
        BallCriticalRates ratesForBowler = criticalRate[bowler];
        ratesForBowler.resetData();
    }

    private class BallCriticalRates {
        public float criticalRate = 0;
        public int ballDone = 0;
        public int minimumNormalBalls;

        public BallCriticalRates() {
            criticalRate = 0;
            ballDone = 0;
            minimumNormalBalls = 2;
        }

        public BallCriticalRates(float criticalRate, int ballDone, int minimumNormalBalls) {
            this.criticalRate = criticalRate;
            this.ballDone = ballDone;
            this.minimumNormalBalls = minimumNormalBalls;
        }

        internal string dumpData() {
            return "Rate : " + criticalRate + ", ball done : " + ballDone + ", minimum normal balls : " + minimumNormalBalls;
        }

        internal void resetData()
        {
            this.criticalRate = 0;
            // Setting -1 means the next ProcessBowlerData call brings it to 0, the same as a new
            // entry; minimumNormalBalls is kept.
            this.ballDone = -1;
        }
    }
}
