/*
 * Displays available and required energy as text and fill bars relative to a maximum set by Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class SquadPanelEnergyBar : MonoBehaviour {
	public Text availableEnergy;
	public Text requiredEnergy;
	public Button addEnergyButton;
	public Text addEnergyText;
	public Image availableFill;
	public Image requiredFill;

	private int maxValue;
	private int availableValue;


	public void Init (int maxValue)
	{
		this.maxValue = maxValue;
		SetAvailableEnergy (0);
		SetRequiredEnergy (0);
	}

	public void SetAvailableEnergy (int energy)
	{		
		availableValue = energy;
		availableEnergy.text = "Available : " + energy;
		// Init must set a nonzero maxValue first; e.g. 40 of 100 fills 0.4.
		availableFill.fillAmount = ((float)energy) / ((float)maxValue);
	}

	public void SetRequiredEnergy (int energy)
	{
		// The required fill shows energy left after the cost, clamped at 0, and relies on the last
		// available value, e.g. 80 available, 30 required and max 100 fill 0.5.
		int remainingEnergy = availableValue - energy;
		remainingEnergy = Mathf.Max (0, remainingEnergy);
		requiredEnergy.text = "Required : " + energy;
		requiredFill.fillAmount = ((float)remainingEnergy) / ((float)maxValue);
	}

	public void ShowAddEnergyButton (bool show)
	{
		addEnergyButton.gameObject.SetActive (show);
		addEnergyText.gameObject.SetActive (show);
	}
}
