using System.Collections;
using UnityEngine;

/// <summary>
/// The standalone tutorial's coach and lesson panels.
/// </summary>
public class StandaloneTutorialUI : MonoBehaviour
{
    public IEnumerator CoachEntryMatchStart() { throw new System.NotImplementedException(); }
    public IEnumerator CoachEntryMatchEnd() { throw new System.NotImplementedException(); }
    public IEnumerator CoachEntryBowling() { throw new System.NotImplementedException(); }
    public IEnumerator CoachEntryFreeBowling() { throw new System.NotImplementedException(); }
    public IEnumerator CoachEntryFreePlay() { throw new System.NotImplementedException(); }
    public IEnumerator TapShotTutorial() { throw new System.NotImplementedException(); }
    public IEnumerator SwipeShotTutorial() { throw new System.NotImplementedException(); }
    public IEnumerator BowlingTutorial() { throw new System.NotImplementedException(); }
    public IEnumerator SuperBallTutorial() { throw new System.NotImplementedException(); }
    public IEnumerator SureSixMeterTutorial() { throw new System.NotImplementedException(); }
    public IEnumerator ActivateBowlingUI() { throw new System.NotImplementedException(); }
    public IEnumerator CheckForPerfectShot(int perfectCount) { throw new System.NotImplementedException(); }
    public void DeactivateSureSix() { throw new System.NotImplementedException(); }
}
