using CoreData;
using UnityEngine;

/// <summary>
/// The stadium's upgrade panel: what the next level brings.
/// </summary>
public class StadiumUpgradeNew : MonoBehaviour
{
    public void ShowInfo(Stadium stadium) { throw new System.NotImplementedException(); }
}
