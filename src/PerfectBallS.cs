/*
 * Silver tier of PerfectBall: modifier 6 and cost 50, with an empty image path.
 */
using UnityEngine;
using System;

[System.Serializable]
public class PerfectBallS : PerfectBall
{
	public PerfectBallS()
	{
		name = "Perfect Ball Silver";
		imgPath = string.Empty;
		modifier = 6;
		description = "Increases Perfect Ball zone by 6%";
		boughtAmount = 0;
		cost = 50;
	}
}
