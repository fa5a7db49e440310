/*
 * IEnumerator tweens that scale one GameObject up or down to a target scale, or transition from
 * one GameObject to another.
 */
using System.Collections;
using UnityEngine;

public interface ITweenUser
{
    IEnumerator ScaleUp(GameObject targetGo, float targetScale);
    IEnumerator Transition(GameObject startGo, GameObject targetGo);
    IEnumerator ScaleDown(GameObject targetGo, float targetScale);
}
