/*
 * When a collider carrying a Ball component hits this object, the linked stamp breaks and the ball
 * is nudged: its rigidbody stays kinematic until the end of the frame, then is released with a
 * small random horizontal impulse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ColisionDetection : MonoBehaviour
{
    public StampController stampController;

    private void OnCollisionEnter(Collision col)
    {

        if (col.collider.GetComponent<Ball>() != null)
        {

            StartCoroutine(breakStampRoutine(col.collider));

        }

    }

    IEnumerator breakStampRoutine(Collider col)
    {

        stampController.BreakStamp();
        col.GetComponent<Rigidbody>().isKinematic = true;
        yield return new WaitForEndOfFrame();
        col.GetComponent<Rigidbody>().isKinematic = false;
        Vector3 randForce = new Vector3();
        // The integer overload of Random.Range excludes its maximum, so x and z each come out as
        // -1 or 0.
        randForce.x = Random.Range(-1, 1); ;
        randForce.z = Random.Range(-1, 1);

        col.GetComponent<Rigidbody>().AddForce(randForce, ForceMode.Impulse);
    }
}
