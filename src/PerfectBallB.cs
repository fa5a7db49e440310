/*
 * Bronze tier of PerfectBall: modifier 3 and cost 50, with an empty image path.
 */
using UnityEngine;
using System;

[System.Serializable]
public class PerfectBallB : PerfectBall
{
	public PerfectBallB()
	{
		name = "Perfect Ball Bronze";
		imgPath = string.Empty;
		modifier = 3;
		description = "Increases Perfect timing zone by 3%";
		boughtAmount = 0;
		cost = 50;
	}
}
