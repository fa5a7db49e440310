/*
 * Silver tier of WicketHunter: modifier 6 and cost 50, with an empty image path.
 */
using UnityEngine;
using System;

[System.Serializable]
public class WicketHunterS : WicketHunter
{
	public WicketHunterS()
	{
		name = "Wicket Hunter Silver";
		imgPath = string.Empty;
		modifier = 6;
		description = "Increases Wicket Hunting zone by 6%";
		boughtAmount = 0;
		cost = 50;
	}
}
