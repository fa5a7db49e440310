using UnityEngine;

/// <summary>
/// The super ball: a special delivery the player picks before the ball is bowled.
/// </summary>
public class SuperBallPhase : MonoBehaviour
{
    public void SuperBall(SuperBallInput input) { throw new System.NotImplementedException(); }
}
