/*
 * Shows the player's coin, pechanium and energy totals from GameController, and when they change
 * it counts each number from the shown value to the new one over two seconds. UpdateInventoryPanel
 * takes the value still on screen as the start and the live total as the end, sets a per-resource
 * flag, and starts the coin and pechanium floating labels. Update then steps the counters each
 * frame and snaps them to the live totals after the time runs out.
 */
using System;
using CoreData;
using UnityEngine;
using UnityEngine.UI;

public class HomeHud : MonoBehaviour
{
    public Text coinAmount;
    private Animator floatingCoin;
    public Text pechaniumAmount;
    private Animator floatingPechanium;
    public Text energyAmount;

    private Inventory inventory;
    private Energy energy;

    public Image energyFill;
    public Text coinFloat, pechaFloat;
    /// <summary>
    /// Start and end values of each count; prev values come from the on-screen text, not from
    /// stored totals.
    /// </summary>
    int prevCoin, afterCoin;
    bool showCoinAnim; float coinTimeElapsed;
    int prevPecha, afterPecha;
    bool showPechaAnim; float pechaTimeElapsed;
    int prevEnergy, afterEnergy;
    bool showEnergyAnim; float energyTimeElapsed;

    /// <summary>
    /// Only the first HomeHud to wake is stored; later ones still run but are not returned by
    /// Controller, which returns null before any Awake.
    /// </summary>
    public static HomeHud instance;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        inventory = GameController.Controller().DataManager.GamePlayer.Inventory;
        energy = GameController.Controller().DataManager.GamePlayer.Energy;

        floatingCoin = coinFloat.GetComponent<Animator>();
        floatingPechanium = pechaFloat.GetComponent<Animator>();
        
        // The labels are filled with the live totals before UpdateInventoryPanel runs, so prev
        // equals after and no count plays on load.
        coinAmount.text = GameController.Controller().GetPlayerInventory().TotalCoin.ToString();
        pechaniumAmount.text = GameController.Controller().GetPlayerInventory().TotalPechanium.ToString();
        energyAmount.text = GameController.Controller().GetPlayerEnergy().CurrentEnergy.ToString();

        UpdateInventoryPanel();
    }

    public static HomeHud Controller()
    {
        return HomeHud.instance;
    }

    void Start ()
    {
        showCoinAnim = false;
        showPechaAnim = false;
        showEnergyAnim = false;
    }

    public void UpdateInventoryPanel()
    {
        // Int32.Parse throws if a label holds anything but an integer. If a count is still
        // running, the partly counted value becomes the new start and its timer is not reset.
        prevCoin = Int32.Parse(coinAmount.text.ToString());
        afterCoin = GameController.Controller().GetPlayerInventory().TotalCoin;
        prevPecha = Int32.Parse(pechaniumAmount.text.ToString());
        afterPecha = GameController.Controller().GetPlayerInventory().TotalPechanium;
        prevEnergy = Int32.Parse(energyAmount.text.ToString());
        afterEnergy = GameController.Controller().DataManager.GamePlayer.Energy.CurrentEnergy;

        if (prevCoin != afterCoin)
        {
            showCoinAnim = true;
            var diff = afterCoin - prevCoin;
            // A gain shows as "+50"; a loss shows as "-20" because a negative int already carries
            // its sign.
            coinFloat.GetComponent<Text>().text = (diff > 0 ? "+" : string.Empty) + diff;
            coinFloat.gameObject.SetActive(true);
            if (diff > 0)
            {
                floatingCoin.SetTrigger("Add");
            }
            else
            {
                floatingCoin.SetTrigger("Subtract");
            }
        }

        if (prevPecha != afterPecha)
        {
            showPechaAnim = true;
            var diff = afterPecha - prevPecha;
            pechaFloat.GetComponent<Text>().text = (diff > 0 ? "+" : string.Empty) + diff;
            pechaFloat.gameObject.SetActive(true);
            if (diff > 0)
            {
                floatingPechanium.SetTrigger("Add");
            }
            else
            {
                floatingPechanium.SetTrigger("Subtract");
            }
        }

        if (prevEnergy != afterEnergy)
        {
            showEnergyAnim = true;
        }

        // At or above MaxEnergy the label shows the cap and the bar is full. Otherwise, for 30 of
        // 50, the fill is 0.6.
        if (GameController.Controller().GetPlayerEnergy().CurrentEnergy >=
            GameController.Controller().GetPlayerEnergy().MaxEnergy)
        {
            energyAmount.text = GameController.Controller().GetPlayerEnergy().MaxEnergy.ToString();
            energyFill.fillAmount = 1;
        }
        else
        {
            energyAmount.text = GameController.Controller().GetPlayerEnergy().CurrentEnergy.ToString();
            energyFill.fillAmount = (float) GameController.Controller().GetPlayerEnergy().CurrentEnergy /
                                    (float) GameController.Controller().GetPlayerEnergy().MaxEnergy;
        }

        // These final totals show only until the next Update, which replaces them with the
        // counting value while the flag is set.
        coinAmount.text = GameController.Controller().GetPlayerInventory().TotalCoin.ToString();
        pechaniumAmount.text = GameController.Controller().GetPlayerInventory().TotalPechanium.ToString();
    }

    void Update()
    {
        if (showCoinAnim)
        {
            coinTimeElapsed += Time.deltaTime;

            // After more than 2 seconds the label snaps to the live total rather than afterCoin,
            // so it picks up any change made during the count.
            if (coinTimeElapsed > 2f)
            {
                coinAmount.text = GameController.Controller().GetPlayerInventory().TotalCoin.ToString();
                coinTimeElapsed = 0;
                showCoinAnim = false;
                coinFloat.gameObject.SetActive(false);
            }
            else
            {
                // With a count from 100 to 150, at 0.5 s Lerp gives 112.5 and CeilToInt shows 113.
                // At 1 s it shows 125.
                var value = Mathf.Lerp(prevCoin * 1f, afterCoin * 1f, coinTimeElapsed / 2f);
                coinAmount.text = Mathf.CeilToInt(value).ToString();
            }
        }

        if (showPechaAnim)
        {
            pechaTimeElapsed += Time.deltaTime;

            if (pechaTimeElapsed > 2f)
            {
                pechaniumAmount.text = GameController.Controller().GetPlayerInventory().TotalPechanium.ToString();
                pechaTimeElapsed = 0;
                showPechaAnim = false;
                pechaFloat.gameObject.SetActive(false);
            }
            else
            {
                var value = Mathf.Lerp(prevPecha * 1f, afterPecha * 1f, pechaTimeElapsed / 2f);
                pechaniumAmount.text = Mathf.CeilToInt(value).ToString();
            }
        }

        if (showEnergyAnim)
        {
            energyTimeElapsed += Time.deltaTime;

            if (energyTimeElapsed > 2f)
            {
                // The final energy text is the raw CurrentEnergy, without the MaxEnergy cap
                // applied in UpdateInventoryPanel.
                energyAmount.text = GameController.Controller().DataManager.GamePlayer.Energy.CurrentEnergy.ToString();
                energyTimeElapsed = 0;
                showEnergyAnim = false;
            }
            else
            {
                var value = Mathf.Lerp(prevEnergy * 1f, afterEnergy * 1f, energyTimeElapsed / 2f);
                energyAmount.text = Mathf.CeilToInt(value).ToString();
            }
        }


    }
}
