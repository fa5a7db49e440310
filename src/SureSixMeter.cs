using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The sure-six meter: each player has his own charge. A batsman charges it with his runs, a
/// bowler with dot balls and wickets; when it is full, a tap on its button lets the batsman hit a
/// sure six or the bowler bowl a super ball. A wicket empties a batsman's meter, and runs off a
/// bowler drain his.
/// </summary>
public class SureSixMeter : MonoBehaviour
{
    public Button activateButton;
    public SuperSixMeter meterDisplay;

    public int FULL_CHARGE = 100;
    public int CHARGE_PER_RUN = 5;
    public int CHARGE_PER_DOT_BALL = 15;
    public int CHARGE_PER_WICKET = 40;

    private Dictionary<string, int> charges = new Dictionary<string, int>();
    private string currentPlayer = string.Empty;
    private bool activated;

    void Awake()
    {
        activateButton.onClick.AddListener(() =>
        {
            Activate();
        });
    }

    public bool IsActivated
    {
        get { return activated; }
    }

    private void Activate()
    {
        if (GetCharge(currentPlayer) >= FULL_CHARGE)
        {
            activated = true;
            activateButton.interactable = false;
            meterDisplay.showGlowAnimation();
        }
    }

    /// <summary>
    /// The sure six or super ball was played: the player's meter is spent.
    /// </summary>
    public void ShotPlayed()
    {
        activated = false;
        charges[currentPlayer] = 0;
        ShowCharge();
    }

    /// <summary>
    /// run is -1 for a wicket.
    /// </summary>
    public void RunScored(string playerName, int run, bool isBattingInnings)
    {
        int charge = GetCharge(playerName);
        if (isBattingInnings)
        {
            charge = run < 0 ? 0 : charge + run * CHARGE_PER_RUN;
        }
        else if (run < 0)
        {
            charge += CHARGE_PER_WICKET;
        }
        else if (run == 0)
        {
            charge += CHARGE_PER_DOT_BALL;
        }
        else
        {
            charge -= run * CHARGE_PER_RUN;
        }
        charges[playerName] = Mathf.Clamp(charge, 0, FULL_CHARGE);
        if (playerName == currentPlayer)
        {
            ShowCharge();
        }
    }

    /// <summary>
    /// Shows the meter of the player the gamer now plays with: the striker when batting, the
    /// bowler when bowling.
    /// </summary>
    public void SetMeterChargeOfPlayer(string playerName, bool isBattingInnings)
    {
        currentPlayer = playerName;
        activated = false;
        ShowCharge();
    }

    public void ForceFullMeter(bool isBattingInnings)
    {
        charges[currentPlayer] = FULL_CHARGE;
        ShowCharge();
    }

    public void DeactivateButton()
    {
        activateButton.interactable = false;
    }

    private int GetCharge(string playerName)
    {
        int charge;
        return charges.TryGetValue(playerName, out charge) ? charge : 0;
    }

    private void ShowCharge()
    {
        int charge = GetCharge(currentPlayer);
        meterDisplay.showMeter(charge);
        bool full = charge >= FULL_CHARGE && !activated;
        activateButton.interactable = full;
        if (full)
        {
            meterDisplay.showOpenAnimation();
        }
    }
}
