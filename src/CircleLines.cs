/*
 * Draws a circle of radius fieldRadius in the XZ plane through the LineRenderer on the first
 * child, once at Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class CircleLines : MonoBehaviour
{
    LineRenderer boundaryLine;
    LineRenderer innerCircle;
    public float fieldRadius = 40;
    public float innerCircleRadius = 19;

    void Awake()
    {
        boundaryLine = transform.GetChild(0).GetComponent<LineRenderer>();
    }

    // Use this for initialization
    void Start()
    {
        ConstructBoundaryLine();
    }

    void ConstructBoundaryLine()
    {
        List<Vector3> vertices = new List<Vector3>();

        // Steps of 3 degrees from 0 to 360 inclusive give 121 points, and the last repeats the
        // first to close the loop; at 90 degrees with radius 40 the point is about (0, 0, 40).
        for (float theta = 0; theta <= 360; theta += 3)
        {
            Vector3 pos = new Vector3();
            pos.x = fieldRadius * Mathf.Cos(theta * Mathf.Deg2Rad);
            pos.z = fieldRadius * Mathf.Sin(theta * Mathf.Deg2Rad);
            vertices.Add(pos);
        }
        boundaryLine.SetVertexCount(vertices.Count);
        boundaryLine.SetPositions(vertices.ToArray());
    }
}
