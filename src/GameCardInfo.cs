/*
 * Shows one card category as a clickable inventory tile. SetGameCardInfo binds a gold, silver,
 * bronze list and writes each tier's count, name, description and sprite. A click passes the list
 * and this tile to GameCardSelectionController and turns on the highlight. The controller then
 * calls the Update and Add methods to preview a count while a card sits in a slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameCardInfo : MonoBehaviour {

    Image selectedImage;
    Text goldNumber;
    Text silverNumber;
    Text bronzeNumber;
    Text cardName;
    Text description;
    Image cardImage;
    List<Card> selectedCards;
    Button button;
    GameCardSelectionController controller;
    Color32 redColor;
    Color32 normalcolor;
	void Awake () {
        InitializeUI();
        selectedCards = new List<Card>();
        ButtonInteraction();
        redColor = new Color32(255, 0, 0, 255);
        normalcolor = new Color32(255, 255, 255, 255);
	}


    private void ButtonInteraction()
    {
        // SelectedCardList hides the highlight on every tile, this one included, so the highlight
        // is switched on only after it returns; SetGameCardInfo must have run first to supply
        // controller.
        button.onClick.AddListener(()=>{
            controller.SelectedCardList(selectedCards, this.gameObject);
            selectedImage.gameObject.SetActive(true);
        });
    }

    private void InitializeUI()
    {
        button = this.GetComponent<Button>();
        // Children are read by fixed sibling index: 0 highlight, 1 art, 3, 5 and 7 the gold,
        // silver and bronze counts, 9 the name and 8 the description.
        selectedImage = transform.GetChild(0).GetComponent<Image>();
        cardImage = transform.GetChild(1).GetComponent<Image>();
        goldNumber = transform.GetChild(3).GetComponent<Text>();
        silverNumber = transform.GetChild(5).GetComponent<Text>();
        bronzeNumber = transform.GetChild(7).GetComponent<Text>();
        cardName = transform.GetChild(9).GetComponent<Text>();
        description = transform.GetChild(8).GetComponent<Text>();

    }

    /// <summary>
    /// cards needs at least three entries, index 0 gold, 1 silver, 2 bronze; the list is kept and
    /// handed back to the controller on click.
    /// </summary>
    public void SetGameCardInfo(List<Card> cards, GameCardSelectionController controller)
    {
        selectedCards = cards;
        this.controller = controller;
        goldNumber.text = cards[0].BoughtAmount.ToString();
        silverNumber.text = cards[1].BoughtAmount.ToString();
        bronzeNumber.text = cards[2].BoughtAmount.ToString();
        cardName.text = GetName((cards[0].Name));
        description.text = GetDescription(cards[0].Description);
        cardImage.sprite = CardSpriteRef.instance.GetSprite(GetName(cards[0].Name));
        if(cards[0].BoughtAmount < 1)
        {
            goldNumber.color = redColor;
        }
        else
        {
            goldNumber.color = normalcolor;
        }
        if(cards[1].BoughtAmount < 1)
        {
            silverNumber.color = redColor;
        }
        else
        {
            silverNumber.color = normalcolor;
        }
        if(cards[2].BoughtAmount < 1)
        {
            bronzeNumber.color = redColor;
        }
        else
        {
            bronzeNumber.color = normalcolor;
        }
    }

    public void DeselectedAllCards()
    {
        selectedImage.gameObject.SetActive(false);
    }
    /// <summary>
    /// Joins the first two space-separated words, so a three-word name keeps two; fewer than two
    /// words throws IndexOutOfRangeException.
    /// </summary>
    private string GetName(string str)
    {
        string[] name = str.Split(' ');
        return (name[0] + " " + name[1]);
    }

    /// <summary>
    /// Keeps the text before the first "by", which also matches inside a word; with no match the
    /// whole string comes back.
    /// </summary>
    private string GetDescription(string str)
    {
        string subStr = string.Empty;
        IList<string> str1 = str.Split(new string[] { "by" }, StringSplitOptions.None);
        subStr = str1[0];
        return subStr;
    }

    /// <summary>
    /// Update shows BoughtAmount minus one and Add plus one, changing only the label: a count of 3
    /// displays 2 or 4.
    /// </summary>
    public void UpdateBronzeText()
    {
        bronzeNumber.text = (selectedCards[2].BoughtAmount - 1).ToString();
    }

    public void UpdateSilverText()
    {
        silverNumber.text = (selectedCards[1].BoughtAmount - 1).ToString();
    }

    public void UpdateGoldText()
    {
        goldNumber.text = (selectedCards[0].BoughtAmount - 1).ToString();
    }

    public void AddBronzeText()
    {
        bronzeNumber.text = (selectedCards[2].BoughtAmount + 1).ToString();   
    }

    public void AddSilverText()
    {
        silverNumber.text = (selectedCards[1].BoughtAmount + 1).ToString();
    }

    public void AddGoldText()
    {
        goldNumber.text = (selectedCards[0].BoughtAmount + 1).ToString();
    }

}
