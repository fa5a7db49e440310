/*
 * Resolves every reference of the buy flow from the hierarchy by child index when the object
 * wakes. The object itself is the segment, and its children 0 to 3 are the buy, card, success and
 * squad-added panels, each looked up by its own init method. The public fields are overwritten
 * here, so any inspector assignment is replaced, and reordering children in the scene breaks the
 * lookups.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuySegmentUI : MonoBehaviour
{
    //Buy segment
    public GameObject buySegment;
    
    //Buy panel
    public GameObject buyPanel;
    public Button c;
    public Button b;
    public Button a;
    public Button s;
    public Button buyPanelBuy;
    public Text classPrice;
    
    //Card taped panel
    public GameObject cardPanel;
    public Button confirmButton;
    
    //Success panel
    public GameObject successPanel;
    [SerializeField] public Button addSquad;
    [SerializeField] public Button buyAgain;
    [SerializeField] public Button homeButton;
    public GameObject cardHolder;
    
    //Squad added panel
    public GameObject squadAddedPanel;

    private void Awake()
    {
        // Must run first, since every init method below reads buySegment to find its panel.
        buySegment = transform.gameObject;
        
        BuyPanelInitialization();
        
        CardPanelInitialization();
        
        SuccessPanelInitialization();
        
        SquadAddedPanelInitialization();
    }

    private void BuyPanelInitialization()
    {
        // The buy panel holds the four class buttons at children 0 to 3 and its buy button at
        // child 4.
        buyPanel = buySegment.transform.GetChild(0).gameObject;
        c = buyPanel.transform.GetChild(0).GetComponent<Button>();
        b = buyPanel.transform.GetChild(1).GetComponent<Button>();
        a = buyPanel.transform.GetChild(2).GetComponent<Button>();
        s = buyPanel.transform.GetChild(3).GetComponent<Button>();
        buyPanelBuy = buyPanel.transform.GetChild(4).GetComponent<Button>();
        // The price text is the third child of the buy button, not a direct child of the panel.
        classPrice = buyPanelBuy.transform.GetChild(2).GetComponent<Text>();
    }
    
    private void CardPanelInitialization()
    {
        cardPanel = buySegment.transform.GetChild(1).gameObject;
        // Only the confirm button, at child index 3, is looked up in the card panel.
        confirmButton = cardPanel.transform.GetChild(3).GetComponent<Button>();
    }

    private void SuccessPanelInitialization()
    {
        successPanel = buySegment.transform.GetChild(2).gameObject;
        // The success panel's controls sit under its first child, at indexes 1 to 4.
        cardHolder = successPanel.transform.GetChild(0).GetChild(1).gameObject;
        addSquad = successPanel.transform.GetChild(0).GetChild(2).GetComponent<Button>();
        buyAgain = successPanel.transform.GetChild(0).GetChild(3).GetComponent<Button>();
        homeButton = successPanel.transform.GetChild(0).GetChild(4).GetComponent<Button>();
    }
    
    private void SquadAddedPanelInitialization()
    {
        squadAddedPanel = buySegment.transform.GetChild(3).gameObject;
    }
}
