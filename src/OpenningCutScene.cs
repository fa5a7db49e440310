using System.Collections;
using UnityEngine;

/// <summary>
/// The match's opening: the players walk out to the pitch, seen through the cut scene's own
/// camera while the simulation's camera is off.
/// </summary>
public class OpenningCutScene : MonoBehaviour
{
    private static readonly int WALK = Animator.StringToHash("walk");

    public GameObject cutSceneCamera;
    public Animator walkingPlayers;

    public IEnumerator PlayersWalkingTowardsPitch()
    {
        cutSceneCamera.SetActive(true);
        walkingPlayers.SetTrigger(WALK);
        yield return Waitings.WAIT_THREE;
        cutSceneCamera.SetActive(false);
    }
}
