/*
 * Turns a batsman's strike rate and average into weights for each possible per-ball outcome and
 * draws one by weight. InitRunsPercentile must run first: it fills the shared table that gives,
 * for four strike-rate bands, the share of runs scored as 1s, 2s, 3s, 4s and 6s.
 * GetScoreDistribution builds weights over about 100 balls for scores 0–4 and 6, wides (-2),
 * no-balls (-3) and wickets (-1), and SelectFromDistribution draws a key in proportion to its
 * weight. ProjectionWithinRange is a separate helper that clamps a value and maps it linearly onto
 * another range.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Simulation { 
	public class SimUtility {
		/// <summary>
		/// Rows are the strike-rate bands chosen in fillDensityForRunNew; columns are the run
		/// shares for 1, 2, 3, 4 and 6.
		/// </summary>
		private static float[,] runsPercentile;

		public static void InitRunsPercentile () {
			runsPercentile = new float[ 4, 5 ];

			runsPercentile [0, 0] = 0.25f;
			runsPercentile [0, 1] = 0.4f;
			runsPercentile [0, 2] = 0.1f;
			runsPercentile [0, 3] = 0.15f;
			runsPercentile [0, 4] = 0.1f;

			runsPercentile [1, 0] = 0.17f;
			runsPercentile [1, 1] = 0.45f;
			runsPercentile [1, 2] = 0.08f;
			runsPercentile [1, 3] = 0.18f;
			runsPercentile [1, 4] = 0.12f;

			runsPercentile [2, 0] = 0.05f;
			runsPercentile [2, 1] = 0.4f;
			runsPercentile [2, 2] = 0.1f;
			runsPercentile [2, 3] = 0.28f;
			runsPercentile [2, 4] = 0.17f;

			runsPercentile [3, 0] = 0.03f;
			runsPercentile [3, 1] = 0.19f;
			runsPercentile [3, 2] = 0.11f;
			runsPercentile [3, 3] = 0.38f;
			runsPercentile [3, 4] = 0.29f;
		}

		/// <summary>
		/// Draws a value up to the total weight, then walks the cumulative weights of the same
		/// unmodified dictionary in the same order and returns the first key whose running sum
		/// exceeds it.
		/// </summary>
		public static int SelectFromDistribution ( Dictionary<int, float> distribution ) {
			float totalWeight = 0;
			foreach ( var key in distribution.Keys ) {
				totalWeight += distribution [key];
			}
			float val = chooseValue ( totalWeight );
			float distCount = 0;
			foreach ( var key in distribution.Keys ) {
				distCount += distribution[key];
				if ( val < distCount ) {
					return key;
				}
			}
			// Reached when the draw is not below the final cumulative sum, or when the table is
			// empty.
			return 0;
		}

		private static float chooseValue ( float totalWeight ) {
			// A total below 1 truncates to 0 and always draws 0, which picks the first key with
			// positive weight; otherwise the draw lies between 1% and 99% of the total.
			int temp = (int) totalWeight;
			if ( temp > 0 ) {
				return (float) ( Random.Range ( 0.01f, 0.99f ) * totalWeight );
			} else {
				return 0f;
			}
		}

		/*
		 * Given avg and strikeRate of a player, return a delta distribution of expectedScore per ball
		*/
		public static Dictionary<int, float> GetScoreDistribution ( float strikeRate, float avg ) {
			Dictionary< int, float > density = new Dictionary<int, float> ();
			// A non-positive average is raised to 0.01 so that balls per dismissal is not zero in
			// the wicket weight.
			if ( avg <= 0 ) {
				avg = 0.01f;
			}
			fillDensityForRunNew ( density, strikeRate );
			// Balls per dismissal is average × 100 / strike rate: an average of 30 at a strike
			// rate of 150 gives 20 balls and a wicket weight of 2.25/20 × 100 = 11.25.
			fillDensityForWicket ( density, 2.25f, avg*(100f/strikeRate) );
			return density;
		}

		/// <summary>
		/// Treats the strike rate as runs per 100 balls. It picks a band, splits those runs into
		/// counts of each scoring shot, and makes the rest of the 100 balls, less 3 kept for
		/// extras, into dots.
		/// </summary>
		private static void fillDensityForRunNew ( Dictionary< int, float > density, float targetScore ) {
			int maxScore = 0;
			// Above 240 selects row 3, above 180 row 2, above 130 row 1 and anything lower row 0.
			if ( targetScore > 240 ) {
				maxScore = 3;
			} else if ( targetScore > 180 ) {
				maxScore = 2;
			} else if ( targetScore > 130 ) {
				maxScore = 1;
			} else {
				maxScore = 0;
			}
			float runPerSix = targetScore * runsPercentile [ maxScore, 4 ];
			float runPerFour = targetScore * runsPercentile [ maxScore, 3 ];
			float runPerThree = targetScore * runsPercentile [ maxScore, 2 ];
			float runPerTwo = targetScore * runsPercentile [maxScore, 1 ];
			float runPerOne = targetScore * runsPercentile [ maxScore, 0 ];
			// The cast applies before the division, so each count is the truncated run share
			// integer-divided by the shot value.
			int noOfSixes = (int) runPerSix / 6;
			int noOfFours = (int) runPerFour / 4;
			int noOfThrees = (int) runPerThree / 3;
			int noOfTwo = (int) runPerTwo / 2;
			int noOfOne = (int) runPerOne / 1;
			int calculatedTargetScore = noOfSixes * 6 + noOfFours * 4 + noOfThrees * 3 + noOfTwo * 2 + noOfOne * 1;
			// normalizing extra run
			if ( targetScore > calculatedTargetScore ) {
				// The shortfall from truncation is only partly restored, 40% as twos and 20% as
				// ones, each truncated. A strike rate of 150 gives 3 sixes, 6 fours, 4 threes, 33
				// twos and 25 ones for 145, so the 5 missing runs add 2 twos and 1 one.
				int extra = (int) targetScore - calculatedTargetScore;
				noOfTwo += (int)(extra * 0.4f);
				noOfOne += (int)(extra * 0.2f);
			}
			// Dots fill the rest of 100 balls after the 3 kept for extras; the strike-rate-150
			// example gives 23.
			int noOfZero = 100 - noOfOne - noOfTwo - noOfThrees - noOfFours - noOfSixes - 3;
			density.Add ( 0, noOfZero * 1f );
			density.Add ( 1, noOfOne * 1f );
			density.Add ( 2, noOfTwo * 1f );
			density.Add ( 3, noOfThrees * 1f );
			density.Add ( 4, noOfFours * 1f );
			density.Add ( 6, noOfSixes * 1f );
			// Fixed weights of 2 for a wide and 1 for a no-ball, which are the 3 balls kept aside
			// above.
			density.Add ( -2, 2f  );
			density.Add ( -3, 1f  );
		}
		private static void fillDensityForWicket ( Dictionary< int, float > density, float targetWicket, float targetBall ) {
			// The wicket weight is added on top, so the table's total exceeds 100 by this amount.
			density.Add ( -1, ( targetWicket/ targetBall ) * 100f );
		}

		/// <summary>
		/// Clamps x to the range between x1 and x2 in either order, then maps it linearly onto
		/// y1..y2; (0, 10, 100, 200, 15) clamps x to 10 and returns 200.
		/// </summary>
		public static float ProjectionWithinRange ( float x1, float x2, float y1, float y2, float x ) {
			if ( x1 < x2 ) {
				if ( x < x1 ) {
					x = x1;
				}
				if ( x > x2 ) {
					x = x2;
				}
			} else if ( x1 > x2 ) {
				if ( x > x1 ) {
					x = x1;
				}
				if ( x < x2 ) {
					x = x2;
				}
			}
			return ( (y2 - y1)/(x2 - x1) * ( x - x1 ) + y1 );
		}
	}
}
