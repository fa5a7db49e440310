/*
 * Sorts players by career wickets from their bowling history, most wickets first; ties compare as
 * 0.
 */
using System.Collections;
using System.Collections.Generic;
using CoreData;

namespace CoreData {
	internal class SortByWicket : IComparer<IPlayer >
	{
		public SortByWicket() {
		}
	
		public int Compare(IPlayer x, IPlayer y)
		{
			if(x.BowlingHistory.Wicket < y.BowlingHistory.Wicket)
				return 1;
			else if(x.BowlingHistory.Wicket > y.BowlingHistory.Wicket)
				return -1;
			return 0;
		}
	}
}
