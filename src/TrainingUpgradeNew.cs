using CoreData;
using UnityEngine;

/// <summary>
/// The training ground's upgrade panel: what the next level brings.
/// </summary>
public class TrainingUpgradeNew : MonoBehaviour
{
    public void ShowInfo(TrainingFacility training) { throw new System.NotImplementedException(); }
}
