using UnityEngine;

/// <summary>
/// Distance and ballistics helpers of the minigame.
/// </summary>
public static class Utility
{
    public static float GetDistance(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
    public static Vector3 GetBallVelocityToThrow(Vector3 from, Vector3 to, Vector3 gravity, float time) { throw new System.NotImplementedException(); }
    public static BallPositionInfo GetBallPositionTimeAtHeight(float height, Rigidbody ball) { throw new System.NotImplementedException(); }
    public static BallPositionInfo GetFlatBallPositionTimeAtHeight(float height, Rigidbody ball) { throw new System.NotImplementedException(); }
    public static float getAngleOfVectorFromGround(Vector3 vector) { throw new System.NotImplementedException(); }
}
