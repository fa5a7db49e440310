/*
 * Supplies fake innings data: each GetMatchInningsInfo call adds 0 to 6 random runs and one ball,
 * sets two wickets and a target of 200, and returns the same shared InningsInfo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Minigame;

public class NewMatchSimMockValues : MonoBehaviour
{
    InningsInfo inningsInfo;
    void Start()
    {
        inningsInfo = new InningsInfo();
    }

    public InningsInfo GetMatchInningsInfo()
    {
        // The coroutine's updates run before its first yield, so they are applied before this
        // returns.
        StartCoroutine(Increasing());

        inningsInfo.target = 200;
        return inningsInfo;
    }

    IEnumerator Increasing()
    {
        inningsInfo.runCompleted += Random.Range(0, 7);
        inningsInfo.wicketGone = 2;
        inningsInfo.ballPlayed++;
        inningsInfo.totalBall++;

        yield return new WaitForEndOfFrame();
    }
}
