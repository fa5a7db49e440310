/*
 * Silver tier of RunLimiter: modifier 6 and cost 0, with an empty image path.
 */
using UnityEngine;
using System;

[System.Serializable]
public class RunLimiterS : RunLimiter
{
	public RunLimiterS()
	{
		name = "Run Limiter Silver";
		imgPath = string.Empty;
		modifier = 6;
		description = "Increases Run Limit zone by 6%";
		boughtAmount = 0;
		cost = 0;
	}
}
