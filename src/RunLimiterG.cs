/*
 * Gold tier of RunLimiter: modifier 10 and cost 0, with an empty image path.
 */
using UnityEngine;
using System;

[System.Serializable]
public class RunLimiterG : RunLimiter
{
	public RunLimiterG()
	{
		name = "Run Limiter Gold";
		imgPath = string.Empty;
		modifier = 10;
		description = "Increases Perfect timing zone by 10%";
		boughtAmount = 0;
		cost = 0;
	}
}
