using System.Collections;
using UnityEngine;

/// <summary>
/// The match's opening: the players walk out to the pitch.
/// </summary>
public class OpenningCutScene : MonoBehaviour
{
    public IEnumerator PlayersWalkingTowardsPitch() { throw new System.NotImplementedException(); }
}
