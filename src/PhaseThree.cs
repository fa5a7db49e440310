/*
 * Shot phase that starts from a ShotPhaseInput, can be toggled active, and returns its shot data.
 */
using UnityEngine;

public interface PhaseThree
{
    void StartPhaseThree(ShotPhaseInput input);
    void SetActive(bool active);
    ShotPhaseInput GetShotData();
    bool IsActiveSelef();
}
