/*
 * Holds the card screen's panels, buttons and tab sprites, most of them found from mainPanel's
 * hierarchy in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCardUI : MonoBehaviour {

    public  GameObject mainPanel;
    public GameObject inventoryPanel;
    public  GameObject slotPanel;
    public Button nextButton;
    public Button shopButton;

    public Button battingCard;
    public Button bowlingCard;

    public GameObject battingCardPanel;
    public GameObject bowlingCardPanel;

    public Sprite normalState;
    public Sprite highlightState;

    public Image battingImage;
    public Image bowlingImage;

    public Button fakeStart;

	// Use this for initialization
	void Awake () {
        // These overwrite inspector values, so only mainPanel, both sprites and fakeStart are
        // wired by hand; mainPanel children 0, 1, 3, 4 and inventory children 0 to 3 must keep
        // this order.
        inventoryPanel = mainPanel.transform.GetChild(0).gameObject;
        slotPanel = mainPanel.transform.GetChild(1).gameObject;
        nextButton = mainPanel.transform.GetChild(3).GetComponent<Button>();
        shopButton = mainPanel.transform.GetChild(4).GetComponent<Button>();
        battingCard = inventoryPanel.transform.GetChild(2).GetComponent<Button>();
        bowlingCard = inventoryPanel.transform.GetChild(3).GetComponent<Button>();
        battingCardPanel =  inventoryPanel.transform.GetChild(0).gameObject;
        bowlingCardPanel = inventoryPanel.transform.GetChild(1).gameObject;
        battingImage = battingCard.GetComponent<Image>();
        bowlingImage = bowlingCard.GetComponent<Image>();
    }

}
