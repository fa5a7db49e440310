/*
 * Orders teams by team strength, highest first. It returns 1 when x is weaker, which places x
 * after y.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


namespace CoreData
{
	public class SortByTeamStrength : IComparer<IPreTeam>
	{

		public SortByTeamStrength()
		{
		}

		public int Compare(IPreTeam x, IPreTeam y)
		{
			if (x.TeamStrength < y.TeamStrength)
			{
				return 1;
			}
			if (x.TeamStrength > y.TeamStrength)
			{
				return -1;
			}
			return 0;
		}

	}

}
