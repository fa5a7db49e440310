/*
 * Runs an activity panel where a call button spends a fixed coin cost to start the
 * public-relations ringing, refresh the HUD and log an analytics event, or shows an out-of-coin
 * notice when the player cannot afford it. StartActivityPanel has to run before the buttons do
 * anything, since it stores the cost and wires both listeners.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivityPanelController : MonoBehaviour
{
    public Button callButton;
    public Button vaultButton;
    public Text agentCallingCostTxt;
    public PublicRelation publicRelationController;

    /// <summary>
    /// Counts successful paid calls since the last StartActivityPanel; it is reset to 0 there.
    /// </summary>
    private int agentCalled;
    private int agentCallingCost;
    
    public void StartActivityPanel(int agentCallingCost)
    {
        agentCalled = 0;
        this.agentCallingCost = agentCallingCost;
        agentCallingCostTxt.text = agentCallingCost.ToString();
        // AddListener appends, so each further call to StartActivityPanel adds one more handler to
        // each button.
        InitListener();
    }

    void InitListener()
    {

        callButton.onClick.AddListener(() => {
            HandleAgentCalling();
        });

        vaultButton.onClick.AddListener(() => {
            OpenVault();
        });
    }
    void HandleAgentCalling()
    {
        // Coins are checked before they are subtracted, so TotalCoin only drops when it covers the
        // cost; e.g. 50 coins against a cost of 60 takes the else branch and nothing is spent.
        if(GameController.Controller().GetPlayerInventory().TotalCoin >= agentCallingCost)
        {
            GameController.Controller().GetPlayerInventory().TotalCoin -= agentCallingCost;
            agentCalled++;
            publicRelationController.StartRinging();
            NewHud.GetHud().UpdateInventoryPanel();
            RGAnalyticsController.PublicRelations("Call", agentCallingCost.ToString(), "1", false, GameController.Controller().DataManager.GamePlayer.Inventory.TotalCoin.ToString());

        }
        else
        {
            NoResourceNotifier.instance.OutOfCoin(agentCallingCost);
        }
    }

    void OpenVault()
    {
        Debug.Log("Vault Openning ...");
    }
}
