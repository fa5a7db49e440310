using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A ball bowled ahead of the real one along the same path: it follows the delivery's flight, its
/// bounce and swing off the pitch, and hands the path to the zones, so the batsman knows the
/// ball's height and line at his bat and the umpire where it ends at the stumps.
/// </summary>
public class ImaginaryBall : MonoBehaviour
{
    /// <summary>
    /// Longest flight followed, in seconds.
    /// </summary>
    public float maxFlightTime = 5f;

    public void DoBall(Vector3 ballForce, Vector3 launchPosition, ZoneController zoneController, float ballSwing)
    {
        List<Vector3> wayPoints = new List<Vector3>();
        Vector3 position = launchPosition;
        Vector3 velocity = ballForce;
        float pitchHeight = zoneController.transform.position.y;
        float bounciness = zoneController.GetComponent<BoxCollider>().material.bounciness;
        float endX = zoneController.GetPitchEndX();
        float step = Time.fixedDeltaTime;
        bool pitched = false;

        zoneController.ResetFinalBallPosition();
        wayPoints.Add(position);
        for (float time = 0f; time < maxFlightTime && velocity.x > 0f; time += step)
        {
            Vector3 previous = position;
            velocity += Physics.gravity * step;
            position += velocity * step;
            if (position.y < pitchHeight && velocity.y < 0f)
            {
                // The pitch sends the ball back up and, on its first bounce, turns it by its swing.
                position.y = pitchHeight;
                velocity.y = -velocity.y * bounciness;
                if (!pitched)
                {
                    velocity.z += ballSwing;
                    pitched = true;
                }
            }
            wayPoints.Add(position);
            if (position.x >= endX)
            {
                float t = (endX - previous.x) / (position.x - previous.x);
                zoneController.SetBallFinalPosition(Vector3.Lerp(previous, position, t));
                break;
            }
        }
        zoneController.SetBallWaypoints(wayPoints);
        transform.position = position;
    }
}
