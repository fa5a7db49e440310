/*
 * Orders teams by league plus tournament points, highest first, so the first item after sorting is
 * the promotion pick and the last is the demotion pick. For example, 5 + 3 = 8 sorts ahead of 4 +
 * 2 = 6.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


namespace CoreData
{
	public class SortByLeagueTournamentPoints : IComparer<IPreTeam>
	{

		public SortByLeagueTournamentPoints()
		{
		}

		public int Compare(IPreTeam x, IPreTeam y)
		{
			if (x.PointFromLeague + x.PointFromTournament < y.PointFromLeague + y.PointFromTournament)
			{
				return 1;
			}
			if (x.PointFromLeague + x.PointFromTournament > y.PointFromLeague + y.PointFromTournament)
			{
				return -1;
			}
			return 0;
		}

	}

}
