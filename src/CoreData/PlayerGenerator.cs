/*
 * Builds random skill profiles from rating numbers. GeneratePlayerSkillSets splits a team rating
 * into 15 random shares, shuffles them and turns each share into a PlayerSkillType through
 * GeneratePlayerSkillSet. That method maps one rating to a batting and bowling rating pair and
 * swaps the pair for bowlers. It then spreads the pair over four skills and derives batting
 * average, strike rate, bowling strike rate and economy with linear formulas. Pair holds each
 * two-number intermediate result.
 */
using System;
using System.Collections.Generic;

namespace CoreData
{
    /// <summary>
    /// The meaning of x and y depends on the caller: a rating pair, (average, strike rate) or
    /// (strike rate, economy).
    /// </summary>
    public class Pair
    {
        public float x;
        public float y;
        public Pair()
        {
            x = 0;
            y = 0;
        }
    }

    public class PlayerGenerator : IPlayerGenerator
    {
        public PlayerGenerator() { }
        /// <summary>
        /// Shuffles in place with Fisher–Yates: slot i swaps with a random slot from i to the end,
        /// so every ordering is equally likely. Each call creates its own Random.
        /// </summary>
        private void Shuffle(List<int> list)
        {
            Random rng = new Random();
            for (int i = 0; i < list.Count; i++)
            {
                int randomIndex = rng.Next(i, list.Count);
                int temp = list[i];
                list[i] = list[randomIndex];
                list[randomIndex] = temp;
            }
        }
        //functon to generate skillSet according to player rating
        public PlayerSkillType GeneratePlayerSkillSet(int playerRating, PlayerType playerType, PlayerGrade grade = null)
        {
            // Only the four listed types fill these; any other PlayerType leaves both ratings at
            // 0.
            int battingRating = 0;
            int bowlingRating = 0;

            // The bowler pair is the batsman pair swapped, so a bowler's larger number becomes the
            // bowling rating.
            Pair pair = GetBatsmanRating(playerRating);
            Pair paira = GetBowlerRating(pair);

            if (playerType == PlayerType.AGGRESSIVE || playerType == PlayerType.TECHNICAL)
            {
                battingRating = (int)pair.x;
                bowlingRating = (int)pair.y;
            }


            else if (playerType == PlayerType.PACER || playerType == PlayerType.SPINNER)
            {
                battingRating = (int)paira.x;
                bowlingRating = (int)paira.y;
            }

            PlayerSkillType pair1 = GetSkillSet(battingRating, bowlingRating, playerType);
            // A null grade falls back to GradeSet.instance.GradeC.
            if (grade == null)
                pair1.grade = GradeSet.instance.GradeC;
            else
                pair1.grade = grade;
            return pair1;
        }
        Pair GetBowlerRating(Pair batsmanRating)
        {
            Pair pair = new Pair();
            pair.x = batsmanRating.y;
            pair.y = batsmanRating.x;
            return pair;
        }

        /// <summary>
        /// Raises the rating by a fifth (integer part), then rounds to the nearest multiple of 5,
        /// capped at 100, to get the main value x. The second value y keeps the average of the two
        /// equal to the input: y = (rating − x/2) / 0.5. For example, rating 40 gives raw 48, then
        /// 9.6 rounds to 10, so x = 50, rem = 15 and y = 30.
        /// </summary>
        Pair GetBatsmanRating(int playerRating)
        {
            Pair pair = new Pair();

            int rawRating = 0;
            int calculleRating = 0;
            rawRating = playerRating + RawCalculation(playerRating);
            calculleRating = (int)Math.Round((rawRating * 1f / 5), MidpointRounding.AwayFromZero);
            if (calculleRating * 5 >= 100)
            {
                pair.x = (100);
            }
            else
            {
                pair.x = (int)calculleRating * 5;
            }
            float rem = (playerRating - (float)(0.5f) * (int)pair.x);
            pair.y = (int)(rem / 0.5f);
            return pair;
        }

        /// <summary>
        /// Every rating gives (int)(rating × 0.2); for example, 37 gives 7.
        /// </summary>
        int RawCalculation(int rating)
        {
            float value;
            if (rating < 35)
            {
                value = ((rating * 1f) * 0.2f);
            }
            else
            {
                value = ((rating * 1f) * 0.2f);
            }
            return (int)value;
        }

        /// <summary>
        /// The main side splits its rating ±5 by style: pacers lean to Stamina, spinners to
        /// Accuracy, aggressive batsmen to Power and technical batsmen to Contact. A rating of
        /// exactly 5 or 100 is copied without a split. The other side gets its rating on both of
        /// its skills.
        /// </summary>
        PlayerSkillType GetSkillSet(int battingRating, int bowlingRating, PlayerType playerType)
        {
            SkillSet set = new SkillSet();
            if (playerType == PlayerType.PACER || playerType == PlayerType.SPINNER)
            {
                set.Contact.SkillValue = battingRating;
                set.Power.SkillValue = battingRating;
                if ((bowlingRating == 5 || bowlingRating == 100))
                {
                    set.Stamina.SkillValue = bowlingRating;
                    set.Accuracy.SkillValue = bowlingRating;
                }
                else if (playerType == PlayerType.PACER)
                {
                    set.Stamina.SkillValue = bowlingRating + 5;
                    set.Accuracy.SkillValue = bowlingRating - 5;
                }
                else
                {
                    set.Stamina.SkillValue = bowlingRating - 5;
                    set.Accuracy.SkillValue = bowlingRating + 5;
                }
            }
            else
            {
                set.Stamina.SkillValue = bowlingRating;
                set.Accuracy.SkillValue = bowlingRating;
                if (battingRating == 5 || battingRating == 100)
                {
                    set.Power.SkillValue = battingRating;
                    set.Contact.SkillValue = battingRating;
                }
                else if (playerType == PlayerType.AGGRESSIVE)
                {
                    set.Power.SkillValue = battingRating + 5;
                    set.Contact.SkillValue = battingRating - 5;
                }
                else
                {
                    set.Power.SkillValue = battingRating - 5;
                    set.Contact.SkillValue = battingRating + 5;
                }
            }
            // The two pairs use different orders: tempPair is (average, strike rate) and tmpPair
            // is (strike rate, economy), and the assignments below unpack them that way.
            Pair tempPair = GetAverageAndStrikeRate(playerType, battingRating);
            Pair tmpPair = GetStrikeRateEconomy(playerType, bowlingRating);

            PlayerSkillType ptype = new PlayerSkillType();
            ptype.playerSkillSet = set;
            ptype.playerType = playerType;
            ptype.battingAverage = tempPair.x;
            ptype.battingStrikeRate = tempPair.y;
            ptype.bowlingEconomy = tmpPair.y;
            ptype.bowlingStrikeRate = tmpPair.x;

            return ptype;
        }

        /// <summary>
        /// Each stat is linear in the batting rating, starting from a base value at rating 5. For
        /// example, an aggressive batsman rated 50 gets average 20 + 0.42105263×45 ≈ 38.9 and
        /// strike rate 110 + 0.7368421×45 ≈ 143.2.
        /// </summary>
        Pair GetAverageAndStrikeRate(PlayerType playerType, int battingRating)
        {

            float average;
            float strikeRate;
            Pair pair = new Pair();
            if (playerType == PlayerType.PACER || playerType == PlayerType.SPINNER)
            {
                average = 10f + (0.36842105f) * (battingRating - 5);
                strikeRate = 50f + (0.84210527f) * (battingRating - 5);
            }

            else if (playerType == PlayerType.AGGRESSIVE)
            {
                average = 20f + (0.42105263f) * (battingRating - 5);
                strikeRate = 110f + (0.73684210f) * (battingRating - 5);
            }
            else
            {
                average = 25f + (0.57894737f) * (battingRating - 5);
                strikeRate = 95f + (0.68421054f) * (battingRating - 5);
            }
            pair.x = average;
            pair.y = strikeRate;

            return pair;
        }
        /// <summary>
        /// A higher bowling rating lowers both numbers, and the slopes are steeper for bowlers. For
        /// example, a pacer rated 60 gets strike rate 65 − 21 = 44 and economy 8 − 1.5 = 6.5.
        /// </summary>
        Pair GetStrikeRateEconomy(PlayerType playerType, int bowlingRating)
        {
            float strikeRate;
            float economy;
            Pair pair = new Pair();
            if (playerType == PlayerType.AGGRESSIVE || playerType == PlayerType.TECHNICAL)
            {
                strikeRate = 65f - (bowlingRating) * 0.25F;
                economy = 8f - (bowlingRating) * 0.01f;
            }
            else
            {
                strikeRate = 65f - (bowlingRating) * 0.35F;
                economy = 8f - (bowlingRating) * 0.025f;
            }

            pair.x = strikeRate;
            pair.y = economy;

            return pair;
        }

        /// <summary>
        /// Draws 15 base numbers, the n-th from [25, 37+n), with an exclusive upper bound; the
        /// bounds start at 38 when teamRating is above 670. Each base is scaled to its share of
        /// teamRating and truncated, so the 15 ratings add up to at most teamRating. For example,
        /// teamRating 600 with a base of 30 out of a 450 total gives 40.
        /// </summary>
        public List<PlayerSkillType> GeneratePlayerSkillSets(int teamRating, List<PlayerConfig> defaultPlayerConfig = null)
        {
            List<int> Ratings = new List<int>();
            List<int> finalRatings = new List<int>();
            Random random = new Random();
            int minRatCnt = 15;
            int totalBase = 0;
            int minRating = 37;
            int step = 1;
            if (teamRating > 670)
            {
                minRating = 38;
                step = 1;
            }
            int ii;
            for (ii = 0; ii < minRatCnt; ii++)
            {
                int num = random.Next(25, minRating);
                Ratings.Add(num);
                minRating += step;
            }
            int jj;
            for (jj = 0; jj < minRatCnt; jj++)
            {
                totalBase += Ratings[jj];
            }
            int kk;
            for (kk = 0; kk < minRatCnt; kk++)
            {
                float num = (Ratings[kk] * 1f) / totalBase;
                int nnt = (int)(num * teamRating);
                finalRatings.Add(nnt);
            }

            // Shuffling separates the rising upper bounds of later draws from the fixed type order
            // below.
            Shuffle(finalRatings);
            List<PlayerSkillType> playerGeneratedSkills = new List<PlayerSkillType>();
            // Without a config, the squad is 4 aggressive, 4 technical, 4 pacers and 3 spinners,
            // all graded GradeC. With a config, entry i supplies the type for rating i, so the
            // config needs at least 15 entries.
            if (defaultPlayerConfig == null)
            {
                for (int i = 0; i < 15; i++)
                {
                    if (i < 4)
                    {
                        playerGeneratedSkills.Add(GeneratePlayerSkillSet(finalRatings[i], PlayerType.AGGRESSIVE));
                    }
                    else if (i < 8)
                    {
                        playerGeneratedSkills.Add(GeneratePlayerSkillSet(finalRatings[i], PlayerType.TECHNICAL));
                    }
                    else if (i < 12)
                    {
                        playerGeneratedSkills.Add(GeneratePlayerSkillSet(finalRatings[i], PlayerType.PACER));
                    }
                    else
                    {
                        playerGeneratedSkills.Add(GeneratePlayerSkillSet(finalRatings[i], PlayerType.SPINNER));
                    }
                }
            }
            else
            {
                for (int i = 0; i < 15; i++)
                {

                    playerGeneratedSkills.Add(GeneratePlayerSkillSet(finalRatings[i], defaultPlayerConfig[i].playerType));
                }

            }
            return playerGeneratedSkills;
        }
    }
}
