using UnityEngine;

/// <summary>
/// A help panel; back closes it.
/// </summary>
public class HelpSection : MonoBehaviour, IBackButtonSubscriber
{
    public void BackPressed() { throw new System.NotImplementedException(); }
}
