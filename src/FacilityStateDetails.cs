using CoreData;
using UnityEngine;

/// <summary>
/// A facility's state on the home screen: its level, and the time left while it upgrades.
/// </summary>
public class FacilityStateDetails : MonoBehaviour
{
    public void ShowInfo(Facility facility, FacilityUI facilityUI) { throw new System.NotImplementedException(); }
}
