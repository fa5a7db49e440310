/*
 * Tallies a match's win flag and counts of boundaries, milestones, combos, dot balls and wickets.
 * DebugReward logs them at error level, leaving out combos.
 */
using UnityEngine;

[System.Serializable]
public class MatchReward
{
	public bool isWon;

	public int fours;

	public int sixes;

	public int fifties;

	public int hundreds;

	public int combos;

	public int dotBall;

	public int wicket;

	public MatchReward()
	{
		isWon = false;
		fours = (sixes = (fifties = (hundreds = (combos = (dotBall = (wicket = 0))))));
	}

	public void DebugReward()
	{
		Debug.LogError(isWon + " -- 4:" + fours + " -- 6:" + sixes + " -- 50:" + fifties + " -- 100:" + hundreds + " -- W:" + wicket + " -- Dot Ball:" + dotBall);
	}
}
