using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The top bar of the screens: back and help buttons and the coin, pechanium and energy panel.
/// Each screen that shows it holds its own, so the back button starts every screen with no
/// listeners; the last one woken is reached through GetHud.
/// </summary>
public class NewHud : MonoBehaviour
{
    public Button BackButton;
    public Button helpButton;
    public GameObject CoinPanel;

    public Text coinAmount;
    public Text pechaniumAmount;
    public Text energyAmount;
    public Image energyFill;

    private static NewHud hud;

    void Awake()
    {
        hud = this;
    }

    void Start()
    {
        UpdateInventoryPanel();
    }

    public static NewHud GetHud()
    {
        return hud;
    }

    /// <summary>
    /// Shows the player's coins, pechanium and energy as they are now. At or above the maximum,
    /// energy shows the maximum and a full bar.
    /// </summary>
    public void UpdateInventoryPanel()
    {
        CoreData.Inventory inventory = GameController.Controller().GetPlayerInventory();
        CoreData.Energy energy = GameController.Controller().GetPlayerEnergy();
        coinAmount.text = inventory.TotalCoin.ToString();
        pechaniumAmount.text = inventory.TotalPechanium.ToString();
        if (energy.CurrentEnergy >= energy.MaxEnergy)
        {
            energyAmount.text = energy.MaxEnergy.ToString();
            energyFill.fillAmount = 1;
        }
        else
        {
            energyAmount.text = energy.CurrentEnergy.ToString();
            energyFill.fillAmount = (float) energy.CurrentEnergy / (float) energy.MaxEnergy;
        }
    }
}
