/*
 * Represents one squad member: an id, a skill set, batting and bowling histories, a role
 * (PlayerType), a grade and hand details, all serialized for Unity. The constructor creates empty
 * histories but leaves the skill set, role and grade unset. UpdatePlayer later copies these from a
 * generated PlayerSkillType and seeds the histories with figures for five innings. isBowler,
 * isAllRounder and isTrainable read those fields, so they need UpdatePlayer or the setters to have
 * run first.
 */
using System;
using UnityEngine;
namespace CoreData
{
    [System.Serializable]
    public class Player : IPlayer
    {
        [SerializeField]
        int playerId;
        [SerializeField]
        string name;
        [SerializeField]
        SkillSet playerSkill;
        [SerializeField]
        BattingHistory battingHistory;
        [SerializeField]
        BowlingHistory bowlingHistory;
        [SerializeField]
        bool isGamePlayer;
        [SerializeField]
        int manOfTheMatches;
        [SerializeField]
        PlayerType playerType;
        [SerializeField]
        PlayerGrade grade;
        [SerializeField]
        int noOfTimesTrained;
        [SerializeField]
        PlayerHand playerHand;
        [SerializeField]
        PlayerHand bowlingHand;
        [SerializeField]
        CoreBowlerType bowlerType;
        [SerializeField]
        CoreBatsmanType batsmanType;
        //contructors
        public Player(int playerId,string name) {
            // Role, grade, skill set and hands are not set here; they keep default values until
            // UpdatePlayer or the setters fill them.
            this.playerId = playerId;
            this.name = name;
            battingHistory = new BattingHistory();
            bowlingHistory = new BowlingHistory();
            isGamePlayer = false;
            manOfTheMatches = 0;
            noOfTimesTrained = 0;
        }

        //Getters and setters
        public int PlayerId
        {
            get { return playerId; }
            set { playerId = value;  }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public PlayerHand PlayerHand
        {
            get { return playerHand; }
            set { playerHand = value; }
        }
        public PlayerHand BowlingHand
        {
            get { return bowlingHand; }
            set { bowlingHand = value; }
        }
        public CoreBowlerType BowlerType
        {
            get { return bowlerType; }
            set { bowlerType = value; }
        }
        public CoreBatsmanType BatsmanType
        {
            get { return batsmanType; }
            set { batsmanType = value; }
        }
        public BattingHistory BattingHistory
        {
            get { return battingHistory; }
        }
        public BowlingHistory BowlingHistory
        {
            get { return bowlingHistory; }
        }
        /// <summary>
        /// The constructor sets this to false, and no member of this class changes it.
        /// </summary>
        public bool IsGamePlayer
        {
            get { return isGamePlayer; }
        }
        public SkillSet PlayerSkill
        {
            get { return playerSkill; }
            set { playerSkill = value; }
        }
        public int ManOfTheMatches
        {
            get { return manOfTheMatches; }
            set { manOfTheMatches = value; }
        }
        public PlayerType PlayerType {
            get { return playerType; }
            set { playerType = value; }
        }
        /// <summary>
        /// There is no setter; in this class only UpdatePlayer changes the grade.
        /// </summary>
        public PlayerGrade Grade {
            get { return grade; }
        }
        //Extras
        public bool isBowler() {
            // Only PACER and SPINNER count as bowlers; every other type is treated as a batsman.
            if (playerType == PlayerType.PACER || playerType == PlayerType.SPINNER)
                return true;
            return false;
        }

        public bool isAllRounder() {
            // Checks the other discipline: a bowler qualifies with a batting rating above 35,
            // anyone else with a bowling rating above 35. A rating of exactly 35 does not qualify.
            if ((isBowler() && playerSkill.getBattingRating() > 35) || (!isBowler() && playerSkill.getBowlingRating() > 35))
                return true;
            else
                return false;
        }

        public bool isTrainable() {
            // Training is allowed while the overall rating is strictly below the grade's maximum.
            if (this.PlayerSkill.getOverallRating() < grade.MaximumRating )
                return true;

            return false;
        }

        public int NoOfTimesTrained
        {
            get { return noOfTimesTrained; }
            set { noOfTimesTrained = value; }
        }

        /// <summary>
        /// Builds history figures from the generated averages. For example, batting average 30 and
        /// strike rate 125 give runs = 150 and balls = (100/125)×150 = 120 over 5 innings. Bowling
        /// always covers 120 balls, with runs = 20 × economy and wickets = 120 / economy, so
        /// economy 6 gives 120 runs and 20 wickets.
        /// </summary>
        public void UpdatePlayer(PlayerSkillType skillSet) {
            this.playerSkill = skillSet.playerSkillSet;
            this.playerType = skillSet.playerType;
            this.grade = skillSet.grade;
            int runs = (int)(skillSet.battingAverage * 5);
            int ball = (int)(((100f / (skillSet.battingStrikeRate * 1f))) * runs);
            battingHistory.SetRun(runs);
            battingHistory.SetBall(ball);
            battingHistory.SetInnings(5);
            bowlingHistory.SetBall(120);
            bowlingHistory.SetRun((int)(20 * skillSet.bowlingEconomy));
            bowlingHistory.SetWicket((int)((120 / skillSet.bowlingEconomy)));
            bowlingHistory.SetInnings(5);
        }
    }
}
