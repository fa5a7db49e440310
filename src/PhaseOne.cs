/*
 * Ball-decision phase, started with a BallDecisionPhaseInput and shown or hidden through
 * SetActive.
 */
using Minigame;
using UnityEngine;

public interface PhaseOne
{
    void StartPhaseOne(BallDecisionPhaseInput phaseInput);
    void SetActive(bool active);
}
