/*
 * Shows the agent's failed call message and lets the player pay the agent fee again to retry the
 * call through PublicRelation.StartRinging.
 */
using UnityEngine;
using UnityEngine.UI;

public class SorryPanelController : MonoBehaviour
{
	public PublicRelation publicRelationController;
	public Button retryButton;
	public Text agentCallingCostText;
	public TextBubbleScript sorryBubbleScript;
	private int agentCallingCost;
	private string sorryTextHeadline = "Sorry!";
	private string sorryText = "I can't seem to get ahold of anyone. \nWould you like me to keep trying?";

	private void Start()
	{
		retryButton.onClick.AddListener(() =>
		{
			RetryButtonPressed();
			// The retry is logged with the fee and coin balance even when the player cannot afford
			// it.
			RGAnalyticsController.PublicRelations("Retry", agentCallingCost.ToString(), "1", false, GameController.Controller().DataManager.GamePlayer.Inventory.TotalCoin.ToString());
		});
	}

	public void SetSorryPanel(int agentCallingCost)
	{
		this.agentCallingCost = agentCallingCost;
		agentCallingCostText.text = agentCallingCost.ToString();
		sorryBubbleScript.showBubble(sorryTextHeadline, sorryText);
	}

	void RetryButtonPressed()
	{
		// An exact balance is enough: with 50 coins and a fee of 50, the retry leaves 0 coins.
		if (GameController.Controller().GetPlayerInventory().TotalCoin >= agentCallingCost)
		{
			GameController.Controller().GetPlayerInventory().TotalCoin -= agentCallingCost;
			publicRelationController.StartRinging();
			NewHud.GetHud().UpdateInventoryPanel();
		}
		else
		{
			NoResourceNotifier.instance.OutOfCoin(agentCallingCost);
		}
	}
}
