/*
 * Sorts players from highest to lowest batting rating. Returning 1 when x rates lower puts x after
 * y, and equal ratings compare as 0.
 */
using System.Collections;
using System.Collections.Generic;
using CoreData;

namespace CoreData {
	internal class SortByBattingRating :  IComparer< IPlayer >
	{
		public SortByBattingRating() {
		}

		public int Compare(IPlayer x, IPlayer y)
		{
			if(x.PlayerSkill.getBattingRating() < y.PlayerSkill.getBattingRating())
				return 1;
			else if(x.PlayerSkill.getBattingRating() > y.PlayerSkill.getBattingRating())
				return -1;
			return 0;
		}
	}
}
