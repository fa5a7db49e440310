/*
 * Orders teams by league points, highest first. It returns 1 when x has fewer points, so x sorts
 * after y, and teams with equal points may end up in any order.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


namespace CoreData
{
	public class SortByLeaguePerformance : IComparer<IPreTeam>
	{

		public SortByLeaguePerformance()
		{
		}

		public int Compare(IPreTeam x, IPreTeam y)
		{
			if (x.PointFromLeague < y.PointFromLeague)
			{
				return 1;
			}
			if (x.PointFromLeague > y.PointFromLeague)
			{
				return -1;
			}
			return 0;
		}

	}

}
