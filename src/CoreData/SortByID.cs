/*
 * Sorts players by PlayerId in descending order, so higher ids come first; equal ids compare as 0.
 */
using System.Collections;
using System.Collections.Generic;
using CoreData;

namespace CoreData {
	internal class SortByID :  IComparer< IPlayer >
	{
		public SortByID() {
		}

		public int Compare(IPlayer x, IPlayer y)
		{
			if(x.PlayerId < y.PlayerId)
				return 1;
			else if(x.PlayerId > y.PlayerId)
				return -1;
			return 0;
		}
	}
}
