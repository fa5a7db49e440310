using UnityEngine;

/// <summary>
/// The shot decision phase between the delivery and the shot: it reads the player's tap or swipe
/// and hands the chosen shot on to the batting minigame.
/// </summary>
public class PhaseTwoController : MonoBehaviour
{
    public void SetPhaseConfig(Phase2Config config) { throw new System.NotImplementedException(); }
    public void StartInteraction(ShotDecisionPhaseInput input) { throw new System.NotImplementedException(); }
}
