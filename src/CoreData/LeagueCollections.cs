/*
 * Static lookup of the minimum and maximum rating for each league level, S1 to S6, filled by Init.
 * Both dictionaries stay null until Init runs. Each band is 80 wide and starts where the band
 * below ends, for example S1 from 350 to 430 and S2 from 430 to 510.
 */
using System.Collections.Generic;
using UnityEngine;


namespace CoreData
{
	public class LeagueCollections
	{

		public static Dictionary<LeagueLevel, int> minimumRatingByLeague;
		public static Dictionary<LeagueLevel, int> maximumRatingByLeague;

		public LeagueCollections ()
		{
		}
		/// <summary>
		/// Each call builds new dictionaries, so calling it again replaces the entries instead of
		/// adding duplicates.
		/// </summary>
		public static void Init ()
		{
			LeagueCollections.minimumRatingByLeague = new Dictionary<LeagueLevel, int> ();
			LeagueCollections.minimumRatingByLeague.Add (LeagueLevel.S1, 350);
			LeagueCollections.minimumRatingByLeague.Add (LeagueLevel.S2, 430);
			LeagueCollections.minimumRatingByLeague.Add (LeagueLevel.S3, 510);
			LeagueCollections.minimumRatingByLeague.Add (LeagueLevel.S4, 590);
			LeagueCollections.minimumRatingByLeague.Add (LeagueLevel.S5, 670);
			LeagueCollections.minimumRatingByLeague.Add (LeagueLevel.S6, 750);

			LeagueCollections.maximumRatingByLeague = new Dictionary<LeagueLevel, int> ();
			LeagueCollections.maximumRatingByLeague.Add (LeagueLevel.S1, 430);
			LeagueCollections.maximumRatingByLeague.Add (LeagueLevel.S2, 510);
			LeagueCollections.maximumRatingByLeague.Add (LeagueLevel.S3, 590);
			LeagueCollections.maximumRatingByLeague.Add (LeagueLevel.S4, 670);
			LeagueCollections.maximumRatingByLeague.Add (LeagueLevel.S5, 750);
			LeagueCollections.maximumRatingByLeague.Add (LeagueLevel.S6, 830);
		}
	}
}
