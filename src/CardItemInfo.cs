/*
 * Shows one card pack for sale in the shop and runs its purchase. CardPanelController fills it
 * through SetCard. A buy tap records every card's BoughtAmount, checks the balance, and then opens
 * either the out-of-resource notifier or a confirm dialog that calls back into this object through
 * IConfirmUser. On confirm, the price is deducted, random cards of the pack's tier gain
 * BoughtAmount, and data is saved. The recorded counts then go to CardOpeningController, which
 * compares them with the new counts to show what was drawn. That list object is shared with the
 * controller, which clears it on collect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardItemInfo : MonoBehaviour, IConfirmUser
{
    private Image cardImage;
    private Text cardNumber;
    private Text cardName;
    private Text packValue;
    private Image coinOrPechanium;
    private Text infoText;
    private Button buyButton;

    private GameController controller;
    private ConfirmData confirmData;
    private IAudioController audioController;

    /// <summary>
    /// BoughtAmount of each silver, then bronze, then gold card, recorded before a purchase. The
    /// same list object is passed to CardOpeningController.SetBoughtCard, and its CollectProcess
    /// clears it.
    /// </summary>
    private List<int> previousCardNumber;
    private CardCollection cardCollection;

    private List<Card> goldCards;
    private List<Card> bronzeCards;
    private List<Card> silverCards;

    /// <summary>
    /// Pack data set by SetCard. BuyButtonProcess, ConfirmPressed, ConsumeCard and the analytics
    /// methods all read it, so SetCard has to run before the buy button is used.
    /// </summary>
    private ItemData cardItem;
    private GameCardItem gameCardItem;
    private ItemBoughtInfo boughtInfo;

    // Use this for initialization

    private void Awake()
    {
        // UI references are cached in Awake so they exist before CardPanelController calls SetCard
        // from its Start.
        InitializeUI();
        controller = GameController.Controller();
        audioController = AudioController.GetAudioController();
        confirmData = new ConfirmData();
        cardCollection = controller.DataManager.GamePlayer.Inventory.CardCollection;
    }

    private void Start()
    {
        previousCardNumber = new List<int>();
        goldCards = cardCollection.GoldCards;
        bronzeCards = cardCollection.BroonzeCards;
        silverCards = cardCollection.SilverCards;

        // The counts are recorded on every tap, before the balance check, so they predate
        // ConsumeCard. The silver, bronze, gold order must match CardOpeningController.AddAllCard,
        // because the two lists are compared index by index.
        buyButton.onClick.AddListener(() =>
        {
            
            AddAllCard(silverCards);
            AddAllCard(bronzeCards);
            AddAllCard(goldCards);
            
            BuyButtonProcess();
        });
    }

    private void InitializeUI()
    {
        // The layout is fixed by child position. Child 0 holds the card image (with its number
        // text as a child), the name, the price and the currency icon. Child 1 is the info text
        // and child 2 is the buy button.
        cardImage = transform.GetChild(0).GetChild(0).GetComponent<Image>();
        cardNumber = cardImage.transform.GetChild(0).GetComponent<Text>();
        cardName = transform.GetChild(0).GetChild(1).GetComponent<Text>();
        packValue = transform.GetChild(0).GetChild(2).GetComponent<Text>();
        coinOrPechanium = transform.GetChild(0).GetChild(3).GetComponent<Image>();
        infoText = transform.GetChild(1).GetComponent<Text>();
        buyButton = transform.GetChild(2).GetComponent<Button>();
    }

    private void BuyButtonProcess()
    {
        audioController.PlayCommonSound(CommonSounds.ButtonTap);
        if (cardItem.isCoin)
        {
            // Example: a coin pack priced 150 with 100 coins in the inventory takes this branch
            // and shows OutOfCoin(150). The price is truncated to int for the message.
            if (GameController.Controller().GetPlayerInventory().TotalCoin < cardItem.price)
            {
                NoResourceNotifier.instance.Close();
                NoResourceNotifier.instance.OutOfCoin((int)cardItem.price);
                BackButtonController.backController.AddSubscriber(NoResourceNotifier.instance);
            }
            else
            {
                DoPurchaseWithCurrency(SpriteManager.spriteManager.Coin);                
            }
        }
        else
        {
            if (GameController.Controller().GetPlayerInventory().TotalPechanium < cardItem.price)
            {
                NoResourceNotifier.instance.Close();
                NoResourceNotifier.instance.OutOfPechanium((int)cardItem.price);
                BackButtonController.backController.AddSubscriber(NoResourceNotifier.instance);
            }
            else
            {
                DoPurchaseWithCurrency(SpriteManager.spriteManager.Pechanium);
            }
        }
    }

    private void DoPurchaseWithCurrency(Sprite currencySprite)
    {     
        confirmData = new ConfirmData();
        confirmData.dataSprite = cardItem.icon;
        confirmData.itemCost = cardItem.price.ToString();
        confirmData.itemCurrency = currencySprite;
        confirmData.itemName = cardItem.name;
        confirmData.itemQuantity = cardItem.quantity.ToString();
        // Passing this as the IConfirmUser routes the dialog's result back to ConfirmPressed or
        // CancelPressed.
        ConfirmPanel.instance.ConfirmSetUp(confirmData, this, true);
        BackButtonController.backController.AddSubscriber(ConfirmPanel.instance);
    }

    /// <summary>
    /// Called once per pack by CardPanelController.InitializeCardPack. The currency icon follows
    /// isCoin, the same flag that decides which balance is checked and charged.
    /// </summary>
    public void SetCard(GameCardItem gameCardItem)
    {
        this.gameCardItem = gameCardItem;
        cardItem = gameCardItem.cardItemData;

        cardImage.sprite = cardItem.icon;
        cardNumber.text = gameCardItem.cardItemData.quantity.ToString();
        cardName.text = cardItem.name;
        packValue.text = cardItem.price.ToString();
        if (cardItem.isCoin)
        {
            coinOrPechanium.sprite = SpriteManager.spriteManager.Coin;
        }
        else
        {
            coinOrPechanium.sprite = SpriteManager.spriteManager.Pechanium;
        }

        infoText.text = cardItem.description;
    }

    public void ConfirmPressed()
    {
        audioController.PlayCommonSound(CommonSounds.Purchase);
        // Order matters here. The price is charged and saved first. ConsumeCard then raises card
        // counts, the player is saved, and only after that is the opening screen given the earlier
        // counts.
        if (cardItem.isCoin)
        {
            GameController.Controller().GetPlayerInventory().TotalCoin -= (int)cardItem.price;
            GameController.Controller().DataManager.SaveData();
            AnalyticsCoins();
        }
        else
        {
            GameController.Controller().GetPlayerInventory().TotalPechanium -= (int)cardItem.price;
            GameController.Controller().DataManager.SaveData();
            AnalyticsPecha();
        }

        // This must run before SetBoughtCard below. Otherwise the current counts would equal the
        // recorded ones and no drawn cards would be found.
        ConsumeCard();

        if (NewHud.GetHud() != null)
        {
            NewHud.GetHud().UpdateInventoryPanel();
        }

        GameController.Controller().DataManager.SaveGamePlayer();
        CardOpeningController.GetInstance().SetBoughtCard(gameCardItem, previousCardNumber);
    }

    private void ConsumeCard()
    {
        GameController.Controller().DataManager.EventManager.EventCompleted(CoreData.Event.PurchaseCards, 1);
        List<Card> currentCards;
        // The tier is chosen by exact pack name. Any name other than these six bronze and silver
        // names, including a misspelled one, falls through to the gold list.
        if (cardItem.name == "Bronze Pack" || cardItem.name == "Large Bronze Pack" || cardItem.name == "Jumbo Bronze Pack")
        {
            currentCards = GameController.Controller().DataManager.GamePlayer.Inventory.CardCollection.BroonzeCards;
        }
        else if (cardItem.name == "Silver Pack" || cardItem.name == "Large Silver Pack" || cardItem.name == "Jumbo Silver Pack")
        {
            currentCards = GameController.Controller().DataManager.GamePlayer.Inventory.CardCollection.SilverCards;
        }
        else
        {
            currentCards = GameController.Controller().DataManager.GamePlayer.Inventory.CardCollection.GoldCards;
        }

        // UnityEngine.Random.Range with ints excludes the upper bound, so this list holds 0, then
        // 2 or 3, then 5. The tier list therefore needs at least six cards.
        List<int> numbers = new List<int>();
        numbers.Add(UnityEngine.Random.Range(0, 1));
        numbers.Add(UnityEngine.Random.Range(2, 4));
        numbers.Add(UnityEngine.Random.Range(5, 6));

        if (cardItem.quantity == 3)
        {
            // For three-card packs, each draw picks any index in the tier list, and repeats are
            // possible. Example: draws 4, 4 and 1 raise card 4 by two and card 1 by one.
            for (int i = 0; i < cardItem.quantity; i++)
            {
                currentCards[UnityEngine.Random.Range(0, currentCards.Count)].BoughtAmount += 1;
            }
        }
        else if (cardItem.quantity == 7)
        {
            for (int i = 0; i < cardItem.quantity; i++)
            {
                // Each draw picks one of the three indices in numbers. So a seven-card pack
                // spreads its draws over at most three distinct cards, which matches the three
                // display slots in CardOpeningController.
                currentCards[numbers[UnityEngine.Random.Range(0, numbers.Count)]].BoughtAmount += 1;
            }
        }
        else
        {
            for (int i = 0; i < numbers.Count; i++)
            {
                Debug.Log(numbers[i]);
            }

            // Every other quantity uses the same three-index rule, so the draws also land on at
            // most three distinct cards.
            for (int i = 0; i < cardItem.quantity; i++)
            {
                currentCards[numbers[UnityEngine.Random.Range(0, numbers.Count)]].BoughtAmount += 1;
            }
        }
    }

    /// <summary>
    /// The dialog's cancel path only plays a sound. No currency or card counts change.
    /// </summary>
    public void CancelPressed()
    {
        audioController.PlayCommonSound(CommonSounds.BackButton);
    }

    
    /// <summary>
    /// Appends rather than replaces. The list starts empty again after
    /// CardOpeningController.CollectProcess clears the shared object.
    /// </summary>
    private void AddAllCard(List<Card> cardList)
    {
        for (int i = 0; i < cardList.Count; i++)
        {
            previousCardNumber.Add(cardList[i].BoughtAmount);
        }
    }

    /// <summary>
    /// Called after ConfirmPressed has already subtracted the price, so the TotalCoin values read
    /// here are post-purchase balances.
    /// </summary>
    private void AnalyticsCoins()
    {
        boughtInfo = new ItemBoughtInfo();
        boughtInfo.itemName = cardItem.name;
        boughtInfo.currencyId = CurrencyId.Grind;
        boughtInfo.amountSpent = (int)cardItem.price;
        boughtInfo.accountBalance = (int)controller.DataManager.GamePlayer.Inventory.TotalCoin - (int)cardItem.price;
        FirebaseAnalytics.ItemBought(boughtInfo, controller.DataManager.GamePlayer.Inventory.TotalCoin);
    }

    private void AnalyticsPecha()
    {
        boughtInfo = new ItemBoughtInfo();
        boughtInfo.itemName = cardItem.name;
        boughtInfo.currencyId = CurrencyId.Premium;
        boughtInfo.amountSpent = (int)cardItem.price;
        boughtInfo.accountBalance = (int)controller.DataManager.GamePlayer.Inventory.TotalCoin - (int)cardItem.price; 
        FirebaseAnalytics.ItemBought(boughtInfo, controller.DataManager.GamePlayer.Inventory.TotalCoin);
    }
}
