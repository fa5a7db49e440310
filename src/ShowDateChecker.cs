using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The panel shown instead of the main menu when the build has expired.
/// </summary>
public class ShowDateChecker : MonoBehaviour
{
    public static ShowDateChecker instance;

    public GameObject expiredPanel;
    public Text messageText;

    void Awake()
    {
        instance = this;
        expiredPanel.SetActive(false);
    }

    public void SetDateChecker()
    {
        messageText.text = "This version of the game has expired. Please update it to keep playing.";
        expiredPanel.SetActive(true);
    }
}
