/*
 * Shows or hides the shop character and sets its speech text to a fixed line for the energy, card,
 * Pechanium or coin section.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopCharacterController : MonoBehaviour {
	public Text characterText;

	public void ActiveCharacter(){
		this.gameObject.SetActive (true);
	}

	public void DeactiveCharacter(){
		this.gameObject.SetActive (false);
	}

	public void ShowEnergyText(){
		characterText.text = "Buy some Energy, it'll help you play matches!";
	}

	public void ShowCardText(){
		characterText.text = "These cards make you score and earn more.";
	}

	public void ShowPechaText(){
		characterText.text = "Buy exclusive items with Pechaniums";
	}

	public void ShowCoinText(){
		characterText.text = "Everybody needs coins! Get as many as you can!";
	}
}
