/*
 * Gold tier of PerfectBall: modifier 10 and cost 50, with an empty image path.
 */
using UnityEngine;
using System;

[System.Serializable]
public class PerfectBallG : PerfectBall
{
	public PerfectBallG()
	{
		name = "Perfect Ball Gold";
		imgPath = string.Empty;
		modifier = 10;
		description = "Increases Perfect Ball zone by 10%";
		boughtAmount = 0;
		cost = 50;
	}
}
