/*
 * Bronze tier of WicketHunter: modifier 3 and cost 0, with an empty image path.
 */
using UnityEngine;
using System;

[System.Serializable]
public class WicketHunterB : WicketHunter
{
	public WicketHunterB()
	{
		name = "Wicket Hunter Bronze";
		imgPath = string.Empty;
		modifier = 3;
		description = "Increases Wicket Hunting zone by 3%";
		boughtAmount = 0;
		cost = 0;
	}
}
