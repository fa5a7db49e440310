using UnityEngine;

/// <summary>
/// The sure-six meter: it charges as a batsman scores and, when full, lets him hit a sure six.
/// </summary>
public class SureSixMeter : MonoBehaviour
{
    public bool IsActivated { get { throw new System.NotImplementedException(); } }
    public void ShotPlayed() { throw new System.NotImplementedException(); }
    public void RunScored(string batsmanName, int run, bool isBoundary) { throw new System.NotImplementedException(); }
    public void SetMeterChargeOfPlayer(string batsmanName, bool isStriker) { throw new System.NotImplementedException(); }
    public void ForceFullMeter(bool full) { throw new System.NotImplementedException(); }
    public void DeactivateButton() { throw new System.NotImplementedException(); }
}
