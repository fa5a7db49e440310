/*
 * Orders teams by world rank points, highest first. Teams with equal points compare as equal and
 * keep no set order.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


namespace CoreData
{
	public class SortByRankPoints : IComparer<IPreTeam>
	{

		public SortByRankPoints()
		{
		}

		public int Compare(IPreTeam x, IPreTeam y)
		{
			if (x.WorldRankPoint < y.WorldRankPoint)
			{
				return 1;
			}
			if (x.WorldRankPoint > y.WorldRankPoint)
			{
				return -1;
			}
			return 0;
		}

	}

}
