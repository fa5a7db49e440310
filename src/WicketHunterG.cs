/*
 * Gold tier of WicketHunter: modifier 10 and cost 50, with an empty image path.
 */
using UnityEngine;
using System;

[System.Serializable]
public class WicketHunterG : WicketHunter
{
	public WicketHunterG()
	{
		name = "Wicket Hunter Gold";
		imgPath = string.Empty;
		modifier = 10;
		description = "Increases Wicket Hunting zone by 10%";
		boughtAmount = 0;
		cost = 50;
	}
}
