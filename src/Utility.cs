using UnityEngine;

/// <summary>
/// Distance and ballistics helpers of the minigame: the velocity that carries a ball to a point,
/// and where and when a flying ball comes down to a height.
/// </summary>
public static class Utility
{
    public static float GetDistance(Vector3 a, Vector3 b)
    {
        return Vector3.Distance(a, b);
    }

    /// <summary>
    /// The launch velocity that carries a ball from launchPosition to destination at the given
    /// speed over the ground. groundPosition is the launch point at the destination's height, so
    /// the ground distance is measured from it; gravity makes up the difference in height.
    /// </summary>
    public static Vector3 GetBallVelocityToThrow(Vector3 launchPosition, Vector3 destination, Vector3 groundPosition, float speed)
    {
        Vector3 groundDistance = destination - groundPosition;
        groundDistance.y = 0f;
        float timeToReach = groundDistance.magnitude / speed;
        if (timeToReach <= 0f)
        {
            return Vector3.zero;
        }
        Vector3 velocity = groundDistance.normalized * speed;
        velocity.y = (destination.y - launchPosition.y) / timeToReach - 0.5f * Physics.gravity.y * timeToReach;
        return velocity;
    }

    /// <summary>
    /// Where the ball will be when it comes down to the height, and how long it takes; a ball that
    /// never reaches the height on its way down is taken where it is now.
    /// </summary>
    public static BallPositionInfo GetBallPositionTimeAtHeight(float height, Rigidbody ball)
    {
        return PositionAtHeight(height, ball, ball.velocity.y);
    }

    /// <summary>
    /// As GetBallPositionTimeAtHeight, for a ball hit along the ground: its upward speed is left
    /// out, so it only drops from where it is.
    /// </summary>
    public static BallPositionInfo GetFlatBallPositionTimeAtHeight(float height, Rigidbody ball)
    {
        return PositionAtHeight(height, ball, 0f);
    }

    static BallPositionInfo PositionAtHeight(float height, Rigidbody ball, float verticalSpeed)
    {
        Vector3 start = ball.position;
        float gravity = Physics.gravity.y;
        // height = y + v*t + g/2*t^2, the later root is the way down.
        float discriminant = verticalSpeed * verticalSpeed - 2f * gravity * (start.y - height);
        float time = 0f;
        if (discriminant >= 0f)
        {
            time = Mathf.Max(0f, (-verticalSpeed - Mathf.Sqrt(discriminant)) / gravity);
        }
        Vector3 groundVelocity = ball.velocity;
        groundVelocity.y = 0f;
        Vector3 position = start + groundVelocity * time;
        position.y = time > 0f ? height : start.y;
        return new BallPositionInfo
        {
            position = position,
            timeToReach = time,
            horizontalDisplacement = groundVelocity.magnitude * time
        };
    }

    /// <summary>
    /// The angle in degrees between the vector and the ground, positive when it points up.
    /// </summary>
    public static float getAngleOfVectorFromGround(Vector3 vector)
    {
        float ground = new Vector2(vector.x, vector.z).magnitude;
        return Mathf.Atan2(vector.y, ground) * Mathf.Rad2Deg;
    }
}
