using UnityEngine;

/// <summary>
/// The main menu: continue the saved career, start a new game, or send feedback.
/// </summary>
public class MainMenuController : MonoBehaviour, IBackButtonSubscriber
{
    public void BackPressed() { throw new System.NotImplementedException(); }
}
