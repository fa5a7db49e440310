using UnityEngine;

/// <summary>
/// A help panel; back closes it and hands the back button back to the screen.
/// </summary>
public class HelpSection : MonoBehaviour, IBackButtonSubscriber
{
    public void BackPressed()
    {
        BackButtonController.backController.AddBackSceneSuscriber();
        gameObject.SetActive(false);
    }
}
