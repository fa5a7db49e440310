/*
 * Wraps the shot data chosen in the decision phase.
 */
using UnityEngine;
public struct ShotDecisionPhaseOutput
{
    public Minigame.ShotData shotData;

}
