/*
 * Sorts players from highest to lowest bowling rating. Returning 1 when x rates lower puts x after
 * y, and equal ratings compare as 0.
 */
using System.Collections;
using System.Collections.Generic;
using CoreData;

namespace CoreData {
	internal class SortByBowlingRating : IComparer< IPlayer >
	{
		public SortByBowlingRating() {
		}

		public int Compare(IPlayer x, IPlayer y)
		{
			if(x.PlayerSkill.getBowlingRating() < y.PlayerSkill.getBowlingRating())
				return 1;
			else if(x.PlayerSkill.getBowlingRating() > y.PlayerSkill.getBowlingRating())
				return -1;
			return 0;
		}
	}
}
