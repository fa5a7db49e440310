using UnityEngine;

/// <summary>
/// The panel that asks whether to quit the game.
/// </summary>
public class GameQuit : MonoBehaviour, IBackButtonSubscriber
{
    public void BackPressed() { throw new System.NotImplementedException(); }
}
