/*
 * Sorts players from highest to lowest overall rating. Returning 1 when x rates lower puts x after
 * y, and equal ratings compare as 0.
 */
using System.Collections;
using System.Collections.Generic;
using CoreData;

namespace CoreData {
	internal class SortByPlayerRating : IComparer<IPlayer >
	{
		public SortByPlayerRating() {}

		public int Compare(IPlayer x, IPlayer y)
		{
			if(x.PlayerSkill.getOverallRating() < y.PlayerSkill.getOverallRating())
				return 1;
			else if(x.PlayerSkill.getOverallRating() > y.PlayerSkill.getOverallRating())
				return -1;
			return 0;
		}
	}
}
