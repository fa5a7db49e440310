using UnityEngine;

/// <summary>
/// The upgrade screen's timer boxes, one for each facility that is upgrading.
/// </summary>
public class UpgradeTimerController : MonoBehaviour
{
    public void showUpgradeBoxes() { throw new System.NotImplementedException(); }
}
