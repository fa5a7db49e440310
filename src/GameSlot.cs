/*
 * Drives one card slot: a press on the slot shows up to three tier buttons, a tier press equips
 * that card, and the close button unequips it. The card list comes from the
 * GameCardSelectionController passed to SetSelectedCardList, and its positions are fixed: 0 is
 * gold, 1 silver and 2 bronze. Each tier press tells the controller first, then a coroutine fills
 * the slot's visuals after a short delay. slotCard holds the equipped card; while it is non-null,
 * further tier presses do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GameSlot : MonoBehaviour
{
    /*
	 Description: Control the game cards UI: cards selected and the initializing the selected card
	 Components: The Canvas Game Prefab, Slots 1,2 and 3
	 Pre-requisites: None
	 @Created: 2019.07.26
	 */

    #region PRIVATE_MEMBER_VARIABLES
    private Button button;
    /// <summary>
    /// Children of this object, located by position in InitializeUI, so the prefab's child order
    /// must stay fixed.
    /// </summary>
    private GameObject textPanel;
    private GameObject buttonPanel;
    private GameObject glowPanel;

    private Button bronzeButton;
    private Button silverButton;
    private Button goldButton;

    private Text bronzeText;
    private Text silverText;
    private Text goldText;

    private Image selectedImage;
    private Text cardName;
    private Text cardPercentage;

    private Image glowImage;

    private Button closeButton;

    /// <summary>
    /// Fetched from the controller on each slot press and set to null once a card is equipped, so
    /// it only holds data while a tier choice is open.
    /// </summary>
    private List<Card> selectedCardList;

    private GameCardSelectionController controller;
    /// <summary>
    /// The equipped card, or null when the slot is empty; this gates the tier buttons and the close
    /// action.
    /// </summary>
    private Card slotCard;
    /// <summary>
    /// Slot position given by the controller and passed back to it in every callback.
    /// </summary>
    private int index;

    #endregion

    public RuntimeAnimatorController goldGlow;
    public RuntimeAnimatorController silverGlow;
    public RuntimeAnimatorController bronzeGlow;

    public ParticleSystem cardShine;

    private Animator _glowAnimator;

    private IAudioController audioController;

    private void Awake()
    {
        // Must run before ButtonInteraction, which attaches listeners to the buttons found here.
        InitializeUI();
        ButtonInteraction();
        audioController = AudioController.GetAudioController();
    }

    /* Description: Initialize all the UI components in Canvas prefab 
        Pre-requisites: None
    */
    private void InitializeUI()
    {
        button = GetComponent<Button>();
        textPanel = transform.GetChild(0).gameObject;
        buttonPanel = transform.GetChild(1).gameObject;
        glowPanel = transform.GetChild(2).gameObject;

        bronzeButton = buttonPanel.transform.GetChild(0).GetComponent<Button>();
        bronzeText = bronzeButton.transform.GetChild(0).GetComponent<Text>();
        silverButton = buttonPanel.transform.GetChild(1).GetComponent<Button>();
        silverText = silverButton.transform.GetChild(0).GetComponent<Text>();
        goldButton = buttonPanel.transform.GetChild(2).GetComponent<Button>();
        goldText = goldButton.transform.GetChild(0).GetComponent<Text>();

        selectedImage = glowPanel.transform.GetChild(0).GetComponent<Image>();
        glowImage = glowPanel.transform.GetChild(1).GetComponent<Image>();

        closeButton = transform.GetChild(3).GetComponent<Button>();
        // Hidden until a card is equipped; ButtonCommonProcess shows it.
        closeButton.gameObject.SetActive(false);

        _glowAnimator = glowImage.GetComponent<Animator>();

        cardName = selectedImage.transform.GetChild(0).GetComponent<Text>();
        cardPercentage = selectedImage.transform.GetChild(1).GetComponent<Text>();
    }

    /* Description: Perform Button interactions
        Pre-requisites: None
    */
    private void ButtonInteraction()
    {
        bronzeButton.onClick.AddListener(() =>
        {
            if (this.slotCard == null)
            {
                this.ButtonInteractionOff();
                // The controller is told before the delayed coroutine runs, and the last argument
                // repeats the list position (2 for bronze).
                this.controller.GetInfoFromGameSlot(selectedCardList[2], index, this.gameObject, 2);
                // The coroutine indexes selectedCardList only after its delay, so the list must
                // still be non-null when the delay ends.
                StartCoroutine(BronzeSetCard());
            }
        });

        silverButton.onClick.AddListener(() =>
        {
            if (this.slotCard == null)
            {
                this.ButtonInteractionOff();
                this.controller.GetInfoFromGameSlot(selectedCardList[1], index, this.gameObject, 1);
                StartCoroutine(SilverCardSet());
            }
        });

        goldButton.onClick.AddListener(() =>
        {
            if (this.slotCard == null)
            {
                this.ButtonInteractionOff();
                this.controller.GetInfoFromGameSlot(selectedCardList[0], index, this.gameObject, 0);
                StartCoroutine(GoldCardSet());
            }
        });

        closeButton.onClick.AddListener(() =>
        {
            this.CloseProcess();
        });

        // A press on the slot itself refreshes the list and, when both the controller and the list
        // exist, opens the tier choice. If there is no controller, nothing opens.
        button.onClick.AddListener(() =>
        {
            // Restores full opacity first, because ButtonPressProcess dims only the unavailable
            // tiers and would otherwise leave an old tier dimmed.
            ResetTextColor();

            if (this.controller != null)
            {
                selectedCardList = this.controller.GetSelectedCard();
            }

            if (selectedCardList != null && this.controller != null)
            {
                this.ButtonPressProcess();
            }

        });
    }

    private void ResetTextColor()
    {
        bronzeText.color = new Color32(255, 255, 255, 255);
        silverText.color = new Color32(255, 255, 255, 255);
        goldText.color = new Color32(255, 255, 255, 255);
    }

    /* Description: Turn the button interaction off
    Pre-requisites: None
*/
    private void ButtonInteractionOff()
    {
        // Blocks a second tier choice during the delay before the equip coroutine sets slotCard.
        bronzeButton.interactable = false;
        goldButton.interactable = false;
        silverButton.interactable = false;
    }

    /* Description: Set Gold Card UI and its components
    Pre-requisites: None
*/
    IEnumerator GoldCardSet()
    {
        // Delay before the slot shows the card; until then, slotCard stays null.
        yield return new WaitForSeconds(0.9f);

        slotCard = selectedCardList[0];
        glowImage.color = new Color32(241, 190, 0, 255);
        selectedImage.sprite = CardSpriteRef.instance.GetSprite(selectedCardList[0].Name);
        ButtonCommonProcess();

        _glowAnimator.runtimeAnimatorController = goldGlow;

        cardName.text = GetName(selectedCardList[0].Name);
        cardPercentage.text = "+" + (selectedCardList[0].Modifier).ToString() + "%";

        // Clears the list so the slot keeps no reference to it once the card is equipped.
        selectedCardList = null;

        cardShine.gameObject.SetActive(true);
        cardShine.Play();

        audioController.PlayPRSounds(PRSounds.ElectricField);

        // The shine effect stays visible for this wait, then it is hidden again.
        yield return Waitings.WAIT_TWO;
        cardShine.gameObject.SetActive(false);
    }

    /* Description: Set Silver Card UI and its components
    Pre-requisites: None
*/
    IEnumerator SilverCardSet()
    {
        // Same steps as GoldCardSet, using list position 1 and the silver glow.
        yield return new WaitForSeconds(0.9f);

        slotCard = selectedCardList[1];
        glowImage.color = new Color32(192, 186, 195, 255);
        selectedImage.sprite = CardSpriteRef.instance.GetSprite(selectedCardList[1].Name);
        ButtonCommonProcess();

        _glowAnimator.runtimeAnimatorController = silverGlow;

        cardName.text = GetName(selectedCardList[1].Name);
        cardPercentage.text = "+" + (selectedCardList[1].Modifier).ToString() + "%";

        selectedCardList = null;

        cardShine.gameObject.SetActive(true);
        cardShine.Play();
        audioController.PlayPRSounds(PRSounds.ElectricField);
        yield return Waitings.WAIT_TWO;
        cardShine.gameObject.SetActive(false);
    }

    /* Description: Set Bronze Card UI and its components
    Pre-requisites: None
*/
    IEnumerator BronzeSetCard()
    {
        // Same steps as GoldCardSet, using list position 2 and the bronze glow.
        yield return new WaitForSeconds(0.9f);

        slotCard = selectedCardList[2];
        glowImage.color = new Color32(195, 127, 52, 255);
        selectedImage.sprite = CardSpriteRef.instance.GetSprite(selectedCardList[2].Name);
        ButtonCommonProcess();

        _glowAnimator.runtimeAnimatorController = bronzeGlow;

        cardName.text = GetName(selectedCardList[2].Name);
        cardPercentage.text = "+" + (selectedCardList[2].Modifier).ToString() + "%";

        selectedCardList = null;

        cardShine.gameObject.SetActive(true);
        cardShine.Play();
        audioController.PlayPRSounds(PRSounds.ElectricField);
        yield return Waitings.WAIT_TWO;
        cardShine.gameObject.SetActive(false);
    }

    /* Description: Close the Selected Game Card
    Pre-requisites: None
*/
    private void CloseProcess()
    {
        // Does nothing on an empty slot. Otherwise it returns the card through the controller and
        // restores the text-only view.
        if (slotCard != null)
        {
            this.controller.SlotCardDeleted(slotCard, index);
            slotCard = null;
            glowPanel.SetActive(false);
            buttonPanel.SetActive(false);
            textPanel.SetActive(true);
            closeButton.gameObject.SetActive(false);
            InitialSlotState();
        }
    }

    /* Description: Button Press Process to show/hide cards
    Pre-requisites: Game Card must be selected
*/
    private void ButtonPressProcess()
    {
        if (this.controller != null)
        {
            // Lets the controller reset slot state before this slot opens its tier buttons.
            this.controller.SlotReset();
        }

        // A null entry leaves its button's interactable state as it was. An entry with
        // BoughtAmount below 1 is disabled and its label is drawn at half opacity (alpha 128 of
        // 255).
        if (selectedCardList[0] != null)
        {
            if (selectedCardList[0].BoughtAmount < 1)
            {
                goldButton.interactable = false;
                goldText.color = new Color32(255, 255, 255, 128);
            }
            else
            {
                goldButton.interactable = true;
            }
        }

        if (selectedCardList[1] != null)
        {
            if (selectedCardList[1].BoughtAmount < 1)
            {
                silverButton.interactable = false;
                silverText.color = new Color32(255, 255, 255, 128);
            }
            else
            {
                silverButton.interactable = true;
            }
        }

        if (selectedCardList[2] != null)
        {
            if (selectedCardList[2].BoughtAmount < 1)
            {
                bronzeButton.interactable = false;
                bronzeText.color = new Color32(255, 255, 255, 128);
            }
            else
            {
                bronzeButton.interactable = true;
            }
        }

        textPanel.SetActive(false);
        buttonPanel.SetActive(true);
    }


    /* Description: A common button process for selecting a game card
    Pre-requisites: Game Card must be selected
*/
    private void ButtonCommonProcess()
    {
        buttonPanel.SetActive(false);
        glowPanel.SetActive(true);
        glowPanel.SetActive(true);
        glowImage.gameObject.SetActive(true);
        closeButton.gameObject.SetActive(true);
        // Runs after the panels switch, so the controller refreshes the cards once this slot shows
        // its equipped card.
        this.controller.InitializeAllCard();
    }

    /* Description: Get the parent reference and the instance of the game card to be equipped
    Pre-requisites: None
*/
    public void SetSelectedCardList(GameCardSelectionController controller, int index)
    {
        this.controller = controller;
        this.index = index;
        // The slot can only be pressed once a controller and index are assigned here.
        button.interactable = true;
    }

    /* Description: The initial game slot state: All the buttons are turned off 
    Pre-requisites: None
*/
    public void InitialSlotState()
    {
        buttonPanel.SetActive(false);
        textPanel.SetActive(true);
    }

    /* Description: Get the name of the card
    Pre-requisites: None
*/
    private string GetName(string str)
    {
        string name = string.Empty;
        // Joins the first two space-separated words with no separator: "Shot Strength Gold"
        // becomes "ShotStrength". A name with fewer than two words throws
        // IndexOutOfRangeException.
        string[] cardName = str.Split(' ');

        for (int i = 0; i < 2; i++)
        {
            name += cardName[i];
        }
        return name;
    }

    /* Description: Reset the selected game card
    Pre-requisites: None
*/
    public void ResetSlot()
    {
        // Drops the fetched list so a pending tier choice cannot use it; slotCard is left
        // unchanged.
        this.selectedCardList = null;
    }
}
