/*
 * Groups a player's skill set, type, batting and bowling figures and grade in public fields, with
 * no logic.
 */
namespace CoreData
{
    public class PlayerSkillType
    {
        public SkillSet playerSkillSet;
        public PlayerType playerType;
        public float battingAverage;
        public float battingStrikeRate;
        public float bowlingEconomy;
        public float bowlingStrikeRate;
        public PlayerGrade grade;
    }
}
