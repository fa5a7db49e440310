/*
 * Orders teams by season TotalPoint, highest first. Equal totals compare as 0, and List.Sort may
 * swap such teams.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


namespace CoreData
{
	public class SortyByYearPerformance : IComparer<IPreTeam>
	{

		public SortyByYearPerformance()
		{
		}

		public int Compare(IPreTeam x, IPreTeam y)
		{
			if (x.TotalPoint < y.TotalPoint)
			{
				return 1;
			}
			if (x.TotalPoint > y.TotalPoint)
			{
				return -1;
			}
			return 0;
		}

	}

}
