using UnityEngine;

/// <summary>
/// A ball bowled ahead of the real one along the same path, to show where the delivery will go.
/// </summary>
public class ImaginaryBall : MonoBehaviour
{
    public void DoBall(Vector3 ballForce, Vector3 launchPosition, ZoneController zoneController, float ballSwing) { throw new System.NotImplementedException(); }
}
