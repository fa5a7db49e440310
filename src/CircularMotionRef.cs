/*
 * Spins about its own up axis, so the child anchor, placed radius units out along local forward,
 * traces a circle around this object's position. Callers read the anchor each frame to get the
 * orbit point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CircularMotionRef : MonoBehaviour {

    public Transform anchor;

    private bool rotating;
    private float angularSpeed;

    private void Update () {
        if (rotating) {
            // The speed is in degrees per second: an angularSpeed of 90 completes a circle every 4
            // seconds.
            transform.Rotate (new Vector3 (0, 1, 0), Time.deltaTime * angularSpeed);
        }
    }

    public Vector3 getAnchorPosition () {
        return anchor.position;
    }

    public void Initiate (float radius, float angularSpeed, float initialRotation = 0) {
        this.angularSpeed = angularSpeed;

        transform.rotation = Quaternion.Euler (new Vector3 (0, initialRotation, 0));
        anchor.localPosition = new Vector3 (0, 0, radius);

        rotating = true;
    }

    private IEnumerator SelfRotate () {
        while (rotating) {
            transform.Rotate (new Vector3 (0, 1, 0), Time.deltaTime * angularSpeed);

            yield return Waitings.END_OF_FRAME;
        }
    }

    public void Reset () {
        rotating = false;
        transform.rotation = Quaternion.identity;
    }
}
