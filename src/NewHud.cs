using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The top bar of the screens: back and help buttons and the coin, pechanium and energy panel.
/// </summary>
public class NewHud : MonoBehaviour
{
    public Button BackButton;
    public Button helpButton;
    public GameObject CoinPanel;

    public static NewHud GetHud() { throw new System.NotImplementedException(); }
    public void UpdateInventoryPanel() { throw new System.NotImplementedException(); }
}
