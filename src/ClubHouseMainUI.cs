using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Resolves the club house buttons and panels by child index during Awake. mainPanel is not set
/// here, so it must be assigned before Awake or every lookup fails. Children 0, 2 and 3 of
/// mainPanel are the introduce panel, the sell segment and the notify panel; child 1 is not read.
/// </summary>
public class ClubHouseMainUI : MonoBehaviour
{
    //Main panel
    public GameObject mainPanel;
    
    //Introduce panel
    public GameObject introducePanel;
    public Button buyButton;
    public Button sellButton;
    public Button offerButton;
    public Button teamManagement;
    
    //Sell segment
    public GameObject sellSegment;
    
    //Notify panel
    public GameObject notifyPanel;
    public Button notifySellButton;
    public Button cancelButton;
    

    private void Awake()
    {
        IntroducePanelInitialization();
        
        MainPanelInitialize();

        NotSpacePanelInitialization();
    }
    
    private void IntroducePanelInitialization()
    {
        introducePanel = mainPanel.transform.GetChild(0).gameObject;
        buyButton = introducePanel.transform.GetChild(1).GetComponent<Button>();
        sellButton = introducePanel.transform.GetChild(2).GetComponent<Button>();
        offerButton = introducePanel.transform.GetChild(3).GetComponent<Button>();
        // Team management is child 0, ahead of buy, sell and offer at 1 to 3.
        teamManagement = introducePanel.transform.GetChild(0).GetComponent<Button>();
    }

    private void MainPanelInitialize()
    {
        sellSegment = mainPanel.transform.GetChild(2).gameObject;
    }

    private void NotSpacePanelInitialization()
    {
        notifyPanel = mainPanel.transform.GetChild(3).gameObject;
        // The notify panel's child 0 is skipped; the sell and cancel buttons are its children 1
        // and 2.
        notifySellButton = notifyPanel.transform.GetChild(1).GetComponent<Button>();
        cancelButton = notifyPanel.transform.GetChild(2).GetComponent<Button>();
    }
}
