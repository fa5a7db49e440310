using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class CardSelectionUI : MonoBehaviour
{
    /*
	 Description: Controls the Card Selection UI
	 Components: Card Selection Prefab, Card_Selection_Scene
	 Pre-requisites: None
	 @Created: 2019.07.26
	 */

    #region PUBLIC_MEMBER_VARIABLES
    public GameObject mainPanel;
    public GameObject cardInventoryPanel;
    public Button goldTab;
    public Button silverTab;
    public Button bronzeTab;
    public Text goldNumber;
    public Text silverNumber;
    public Text bronzeNumber;

    #endregion

    private void Awake()
    {
        InitializeUI();

    }

    /* Description: Initialize all the UI components in Canvas prefab 
        Pre-requisites: None
    */
    private void InitializeUI()
    {
        // Assigning in Awake overrides any Inspector values; the tabs are always child 0 to 2 of
        // the panel's second child.
        cardInventoryPanel = mainPanel.transform.GetChild(1).gameObject;
        goldTab = cardInventoryPanel.transform.GetChild(0).GetComponent<Button>();
        silverTab = cardInventoryPanel.transform.GetChild(1).GetComponent<Button>();
        bronzeTab = cardInventoryPanel.transform.GetChild(2).GetComponent<Button>();
        goldNumber = goldTab.transform.GetChild(1).GetComponent<Text>();
        silverNumber = silverTab.transform.GetChild(1).GetComponent<Text>();
        bronzeNumber = bronzeTab.transform.GetChild(1).GetComponent<Text>();
    }
}
