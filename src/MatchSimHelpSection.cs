using UnityEngine;

/// <summary>
/// The match screen's help panel; back closes it.
/// </summary>
public class MatchSimHelpSection : MonoBehaviour, IBackButtonSubscriber
{
    public void BackPressed() { throw new System.NotImplementedException(); }
}
