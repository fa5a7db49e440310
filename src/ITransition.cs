/*
 * Transition animations between two GameObjects, each returned as an IEnumerator so Unity can run
 * it as a coroutine; incoming and outgoing each have a reverse form.
 */
using UnityEngine;
using System.Collections;

public interface ITransition
{
    IEnumerator IncomingTransition(GameObject startGo, GameObject endGo1);
    IEnumerator OutgoingTransition(GameObject startGo, GameObject endGo);
    IEnumerator ReverseIncoming(GameObject startGo, GameObject endGo);
    IEnumerator ReverseOutgoing(GameObject startGo, GameObject endGo);
}
