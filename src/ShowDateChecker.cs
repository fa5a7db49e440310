using UnityEngine;

/// <summary>
/// The panel shown instead of the main menu when the build has expired.
/// </summary>
public class ShowDateChecker : MonoBehaviour
{
    public static ShowDateChecker instance;

    public void SetDateChecker() { throw new System.NotImplementedException(); }
}
