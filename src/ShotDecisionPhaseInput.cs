/*
 * Input to the shot decision: an AI flag, the ball data, a no-ball flag, the striker and the
 * bowler.
 */
using UnityEngine;

public struct ShotDecisionPhaseInput
{
    public bool isAI;
    public Minigame.BallData ballData;
    public bool isNoBall;
    public Minigame.Batsman striker;
    public Minigame.Bowler bowler;
}
