/*
 * Receives fielder positions as an array of 2D points.
 */
using UnityEngine;

public interface ICustomFSUser
{
    void ApplyFieldSetup(Vector2[] fielderPositions);
}
