/*
 * Plays the pack-opening sequence after a purchase. SetBoughtCard receives the counts recorded
 * before the purchase, builds the matching current list, and compares them tier by tier to find
 * which cards were drawn and how many of each. It also rolls and grants the energy, coin and
 * bonus-card rewards from the pack's probability tables. The ControlResource coroutine then
 * reveals children on a timer, ending with the collect button. CollectProcess resets every flag
 * and list and reopens the shop inventory. A static instance lets CardItemInfo reach this object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardOpeningController : MonoBehaviour {
    private GameController gameController;
    private List<CardOpeningInfo> openingCards;
    private List<int> previousCardNumber;
    private List<int> newCardNumber;
    private CardCollection cardCollection;

    private List<Card> goldCards;
    private List<Card> bronzeCards;
    private List<Card> silverCards;
    /// <summary>
    /// One entry per drawn copy, so a card drawn twice appears twice. It is used for three-card
    /// packs.
    /// </summary>
    private List<Card> boughtCards;
    /// <summary>
    /// Set once a tier with changed counts is found, so later tiers in SetBoughtCard are skipped.
    /// Only CollectProcess resets it.
    /// </summary>
    private bool check;
    private Button collectButton;

    /// <summary>
    /// Tier of the drawn cards, passed to CardOpeningInfo.SetCard to pick the glow animation.
    /// </summary>
    private bool isSilver;
    private bool isBronze;
    private bool isGold;
    private Image tempCard;
    /// <summary>
    /// For each distinct drawn card, the number of copies gained. Kept parallel to boughtFivePack,
    /// so index i of one describes index i of the other.
    /// </summary>
    private List<int> cardNumber;

    /// <summary>
    /// Children cached by position. The code relies on this order: 0 is the pack image, 1 is the
    /// next intro element, 2 to 4 are the card slots, 5 is the collect button, 6 is the coin
    /// reward, 7 is the energy reward and 8 is the bonus card.
    /// </summary>
    private List<GameObject> childList;

    public GameObject init;

    private List<Card> boughtFivePack;

    private IAudioController audioController;
    private static CardOpeningController instance;

    private Image ownImage;
    private GameCardItem gameCardItem;

    /// <summary>
    /// Index 0 shows the coin reward and index 1 shows the energy reward.
    /// </summary>
    public List<ResourceCardInfo> resourceCardInfo;
    public CardOpeningInfo bonusCardInfo;
  
    private bool isBonusCardSelected;
    /// <summary>
    /// How many extra rewards (bonus card, coin, energy) were rolled, from 0 to 3.
    /// ControlBonusReward uses it to choose the layout.
    /// </summary>
    private int totalChild;
    private bool isCoin;
    private bool isEnergy;

    private void Awake()
    {
        gameController = GameController.Controller();
        audioController = AudioController.GetAudioController();
        openingCards = new List<CardOpeningInfo>();
        newCardNumber = new List<int>();
        boughtCards = new List<Card>();
        check = false;
        collectButton = transform.GetChild(5).GetComponent<Button>();
        tempCard = transform.GetChild(0).GetComponent<Image>();
        isSilver = isBronze = isGold = false;
        isBonusCardSelected = false;
        cardNumber = new List<int>();
        boughtFivePack = new List<Card>();
        childList = new List<GameObject>();

        for (int i = 0; i < transform.childCount; i++)
        {
            childList.Add(transform.GetChild(i).gameObject);
        }

        // GetInstance returns null until this Awake has run.
        instance = this;
        ownImage = GetComponent<Image>();
    }

    // Use this for initialization
    private void Start () {
        collectButton.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            BackButtonController.backController.AddBackSceneSuscriber();
            CollectProcess();
        });
    }

    public static CardOpeningController GetInstance()
    {
        return instance;
    }

    void CollectProcess()
    {
        check = false;
        isSilver = false;
        isBronze = false;
        isGold = false;
        // Expects openingCards to hold at least three entries. SetBoughtCard adds them for pack
        // quantities 3, 7 and 15.
        for (int i = 0; i < 3; i++)
        {
            openingCards[i].ClearAllAnim();
        }

        boughtCards.Clear();
        // This is the same list object CardItemInfo recorded into, so clearing it here also
        // empties CardItemInfo's list before its next purchase.
        previousCardNumber.Clear();
        newCardNumber.Clear();
        cardNumber.Clear();
        boughtFivePack.Clear();
        transform.gameObject.SetActive(false);
        ShopManager.GetInstance().OpenInventoryPanel();
    }

    public void SetBoughtCard(GameCardItem gameCardItem, List<int> previousCardNumber)
    {        
        this.previousCardNumber = previousCardNumber;
        gameObject.SetActive(true);
        this.gameCardItem = gameCardItem;
        ownImage.enabled = true;
        ActiveChild();
        tempCard.sprite = gameCardItem.cardItemData.icon;
        CloseAllChild();
        // The collection is read again on every purchase so the tier lists reflect the counts
        // ConsumeCard just changed.
        cardCollection = gameController.DataManager.GamePlayer.Inventory.CardCollection;
        silverCards = cardCollection.SilverCards;
        bronzeCards = cardCollection.BroonzeCards;
        goldCards = cardCollection.GoldCards;
        // Same silver, bronze, gold order as CardItemInfo's record, so both lists are indexed the
        // same way.
        AddAllCard(silverCards);
        AddAllCard(bronzeCards);
        AddAllCard(goldCards);

        // Must follow the tier list assignments above, because the bonus card is drawn from
        // silverCards or goldCards.
        CheckResourceCard(gameCardItem);

        // Only the first tier with any changed count is collected. For example, a silver pack
        // stops after the silver pass.
        if (!check)
        {
            CheckCardNumber("Silver", previousCardNumber, newCardNumber);
        }
        if (!check)
        {
            CheckCardNumber("Bronze", previousCardNumber, newCardNumber);
        }
        if (!check)
        {
            CheckCardNumber("Gold", previousCardNumber, newCardNumber);
        }

        // For three-card packs, each slot shows one drawn copy without a count, so a card drawn
        // twice fills two slots.
        if (gameCardItem.cardItemData.quantity == 3)
        {
            for (int i = 0; i < 3; i++)
            {
                Debug.Log(boughtCards[i].Name);
                openingCards.Add(transform.GetChild(i + 2).GetComponent<CardOpeningInfo>());
                openingCards[i].SetCard(boughtCards[i], isSilver, isBronze, isGold);
                childList[i + 2].SetActive(false);
                openingCards[i].DeActiveNumberText();
                Debug.Log(boughtCards[i].Name);
            }
        }

        if (gameCardItem.cardItemData.quantity == 7)
        {
            for (int i = 0; i < 3; i++)
            {
                // The component is added before the skip so that openingCards[i] always matches
                // child i + 2, even when fewer than three distinct cards were drawn.
                openingCards.Add(transform.GetChild(i + 2).GetComponent<CardOpeningInfo>());
                if (i >= boughtFivePack.Count)
                {
                    continue;
                }
                openingCards[i].SetCard(boughtFivePack[i], isSilver, isBronze, isGold);
                openingCards[i].SetNumberText(cardNumber[i]);
                childList[i + 2].SetActive(false);
                Debug.Log(boughtFivePack[i].Name);
            }
        }

        if (gameCardItem.cardItemData.quantity == 15)
        {
            for (int i = 0; i < 3; i++)
            {
                // Fifteen-card packs follow the seven-card layout: up to three distinct cards,
                // each with its +count.
                openingCards.Add(transform.GetChild(i + 2).GetComponent<CardOpeningInfo>());
                if (i >= boughtFivePack.Count)
                {
                    continue;
                }
                openingCards[i].SetCard(boughtFivePack[i], isSilver, isBronze, isGold);
                openingCards[i].SetNumberText(cardNumber[i]);
                childList[i + 2].SetActive(false);
                Debug.Log(boughtFivePack[i].Name);
            }
        }

        StartCoroutine(ControlResource());     
    }

    private void CheckResourceCard(GameCardItem gameCardItem)
    {
        ResourceItemProbability resourceCardInfo = EnergyCalculation(gameCardItem);
        Debug.Log(resourceCardInfo.reward + " reward energy");
        
        // Energy and coins are granted immediately, before any animation is shown.
        gameController.DataManager.GamePlayer.Energy.CurrentEnergy += resourceCardInfo.reward;
        

        ResourceItemProbability coinCardInfo = CoinCalculation(gameCardItem);
        Debug.Log(coinCardInfo.reward + " reward coin");
        
        gameController.DataManager.GamePlayer.Inventory.TotalCoin += coinCardInfo.reward;
        RGAnalyticsController.CardPurchaseReward(coinCardInfo.reward, GameController.Controller().DataManager.GamePlayer.Inventory.TotalCoin);
        BonusCardTemp bonusCardTemp = CardCalculation(gameCardItem);
        Debug.Log(bonusCardTemp.bonusCardInfo.probabilityValue + "card");

        totalChild = 0;
        isBonusCardSelected = false;
        isCoin = false;
        isEnergy = false;
        // The bonus card only sets up the display slot. Silver draws from silverCards; any other
        // rolled type draws from goldCards.
        if (bonusCardTemp.isSelected)
        {
            Card card;
            bool isSilver = false;
            bool isGold = false;
            if(bonusCardTemp.bonusCardInfo.bonusCard == BonusCard.SILVER)
            {
                card = silverCards[UnityEngine.Random.Range(0, silverCards.Count)];
                isSilver = true;
            }
            else
            {
                card = goldCards[UnityEngine.Random.Range(0, goldCards.Count)];
                isGold = true;
            }
            bonusCardInfo.SetCard(card, isSilver, false, isGold);
            
            isBonusCardSelected = true;
            totalChild = totalChild + 1;
        }

        Debug.Log(resourceCardInfo.probabilityValue + "lllll" + coinCardInfo.probabilityValue);
        // this. is needed because the local resourceCardInfo above hides the field of the same
        // name.
        if(coinCardInfo.probabilityValue != 0)
        {
            this.resourceCardInfo[0].SetResourceInfo(coinCardInfo);
            this.resourceCardInfo[0].SetNumberText(coinCardInfo.reward);
            totalChild = totalChild + 1;
            isCoin = true;
        }
        
        if (resourceCardInfo.probabilityValue != 0)
        {
            this.resourceCardInfo[1].SetResourceInfo(resourceCardInfo);
            this.resourceCardInfo[1].SetNumberText(resourceCardInfo.reward);
            totalChild = totalChild + 1;
            isEnergy = true;
        }

        // Both reward cards start hidden. ControlBonusReward turns on the ones that were rolled.
        this.resourceCardInfo[0].gameObject.SetActive(false);
        this.resourceCardInfo[1].gameObject.SetActive(false);
    }

    private BonusCardTemp CardCalculation(GameCardItem gameCardItem)
    {
        List<BonusItemProbability> tempList = gameCardItem.bonusItemData;
        BonusCardTemp bonusCardTemp = new BonusCardTemp();

        // Cumulative roll over 0 to 99. Example: with probabilities 10 and 20, a roll of 5 picks
        // entry 0, a roll of 25 picks entry 1, and a roll of 30 or more gives no bonus card.
        int tempCalc = UnityEngine.Random.Range(0, 100);
        Debug.Log("card val " + tempCalc);
        // A one-entry table only compares against entry 0. The table needs at least one entry.
        if (tempList.Count > 1)
        {
            if (tempCalc < tempList[0].probabilityValue)
            {
                bonusCardTemp.bonusCardInfo = tempList[0];
                bonusCardTemp.isSelected = true;
                return bonusCardTemp;
            }
            else if (tempCalc >= tempList[0].probabilityValue)
            {
                if (tempCalc < tempList[0].probabilityValue + tempList[1].probabilityValue)
                {
                    bonusCardTemp.bonusCardInfo = tempList[1];
                    bonusCardTemp.isSelected = true;
                    return bonusCardTemp;
                }
            }
        }
        else
        {
            if (tempCalc < tempList[0].probabilityValue)
            {
                bonusCardTemp.bonusCardInfo = tempList[0];
                bonusCardTemp.isSelected = true;
                return bonusCardTemp;
            }
        }

        bonusCardTemp.bonusCardInfo = new BonusItemProbability();
        bonusCardTemp.isSelected = false;
        return bonusCardTemp;
    }

    private ResourceItemProbability CoinCalculation(GameCardItem gameCardItem)
    {
        List<ResourceItemProbability> tempList = gameCardItem.coinItemData;
        // Same cumulative scheme over up to three tiers. Example: with 50, 30 and 15, a roll of 85
        // returns entry 2 and a roll of 95 returns a new empty entry. Later entries are read only
        // when earlier ones miss.
        int tempCalc = UnityEngine.Random.Range(0, 100);
        if (tempCalc < tempList[0].probabilityValue)
        {
            return tempList[0];
        }

        else if (tempCalc >= tempList[0].probabilityValue)
        {
            if (tempCalc < tempList[0].probabilityValue + tempList[1].probabilityValue)
            {
                return tempList[1];
            }
        }

        if (tempCalc >= tempList[1].probabilityValue + tempList[0].probabilityValue)
        {
            if (tempCalc < tempList[0].probabilityValue + tempList[1].probabilityValue + tempList[2].probabilityValue)
            {
                return tempList[2];
            }
        }

        return new ResourceItemProbability();
    }

    private ResourceItemProbability EnergyCalculation(GameCardItem gameCardItem)
    {
        List<ResourceItemProbability> tempList = gameCardItem.energyItemData;
        int tempCalc = UnityEngine.Random.Range(0, 100);
        // Rolls that miss every tier fall back to entry 0. Example: with 30 and 50, a roll of 90
        // still returns entry 0, so some energy entry is always returned.
        if (tempList.Count > 1)
        {
            if (tempCalc < tempList[0].probabilityValue)
            {
                return tempList[0];
            }

            else if (tempCalc >= tempList[0].probabilityValue)
            {
                if (tempCalc < tempList[0].probabilityValue + tempList[1].probabilityValue)
                {
                    return tempList[1];
                }
            }
        }
        else
        {
            return tempList[0];
        }

        return tempList[0];
    }

    void ActiveChild()
    {
        childList[0].SetActive(true);
        childList[2].SetActive(true);
        childList[3].SetActive(true);
        childList[4].SetActive(true);
        childList[6].SetActive(true);
        childList[7].SetActive(true);
        childList[8].SetActive(true);
    }

    void CloseAllChild()
    {
        // Relies on childList holding exactly one entry per child, as built in Awake.
        for (int i = 0; i < transform.childCount; i++)
        {
            childList[i].SetActive(false);
        }
    }

    private void ControlBonusReward()
    {
        Debug.Log("tishosier" + totalChild);
        // One reward shows only its own child, two rewards show each rolled one, and three show
        // children 6 to 8. Each shown card gets an animator Weight value for that layout.
        if (totalChild == 1)
        {
            if (isCoin)
            {
                childList[6].SetActive(true);
                resourceCardInfo[0].SetWeight(0.5f);
            }
            else if (isEnergy)
            {
                childList[7].SetActive(true);
                resourceCardInfo[1].SetWeight(0.5f);
            }
            else
            {
                childList[8].SetActive(true);
                bonusCardInfo.SetWeight(0.5f);
            }
        }
        else if (totalChild == 2)
        {
            if (isCoin)
            {
                childList[6].SetActive(true);
                resourceCardInfo[0].SetWeight(0.25f);
            }

            if(isEnergy)
            {
                Debug.Log("tishosier");
                childList[7].SetActive(true);
                if (isCoin)
                {
                    resourceCardInfo[1].SetWeight(0.8f);
                }
                else
                {
                    resourceCardInfo[1].SetWeight(0.25f);
                }
            }

            if (isBonusCardSelected)
            {
                childList[8].SetActive(true);
                bonusCardInfo.SetWeight(0.88f);
            }
        }
        else if (totalChild == 3)
        {
            childList[6].SetActive(true);
            childList[7].SetActive(true);
            childList[8].SetActive(true);
            bonusCardInfo.SetWeight(0f);
            resourceCardInfo[0].SetWeight(0.5f);
            resourceCardInfo[1].SetWeight(1f);
        }
    }

    IEnumerator ControlResource()
    {
        // Timeline from SetBoughtCard: children 0 and 1 appear 0.7 s apart, then slots 2, 3 and 4
        // every 0.7 s. The slots stay up 2 s and are hidden, and the rewards start about 6.2 s in.
        // The collect button shows at about 8.2 s, or 9.2 s with a bonus card.
        for (int i = 0; i < 2; i++)
        {
            childList[i].SetActive(true);
            yield return new WaitForSeconds(0.7f);
        }
        yield return new WaitForSeconds(0.7f);

        childList[2].SetActive(true);
        yield return new WaitForSeconds(0.7f);
        childList[3].SetActive(true);
        yield return new WaitForSeconds(0.7f);
        childList[4].SetActive(true);
        yield return new WaitForSeconds(2f);

        childList[2].SetActive(false);
        childList[3].SetActive(false);
        childList[4].SetActive(false);

        yield return new WaitForSeconds(0.7f);
        ControlBonusReward();
        resourceCardInfo[0].SetTrigger();
        yield return new WaitForSeconds(1f);
        resourceCardInfo[1].SetTrigger();
        
        if (isBonusCardSelected)
        {
            yield return new WaitForSeconds(1f);
            bonusCardInfo.SetTrigger();
        }

        yield return new WaitForSeconds(1f);
        childList[5].SetActive(true);

        yield return new WaitForSeconds(0.7f);
    }

    IEnumerator ControlAll()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            childList[i].SetActive(true);
            yield return new WaitForSeconds(0.7f);
        }
    }

    /// <summary>
    /// Builds the current counts in the same shape as the earlier record. CollectProcess clears it.
    /// </summary>
    private void AddAllCard(List<Card> cardList)
    {
        for (int i = 0; i < cardList.Count; i++)
        {
            newCardNumber.Add(cardList[i].BoughtAmount);
        }
    }

    private void CheckCardNumber(string cardType, List<int> previous, List<int> current)
    {
        // Each call clears cardNumber and boughtFivePack, but SetBoughtCard stops calling once
        // check is set, so the lists describe only the first changed tier.
        cardNumber.Clear();
        boughtFivePack.Clear();
        if(cardType == "Silver")
        {
            for (int i = 0; i < silverCards.Count; i++)
            {
                if (previous[i] != current[i])
                {
                    AddSilverCards(previous[i], current[i], i);
                    check = true;
                    isSilver = true;
                }
            }
        }
        else if(cardType == "Bronze")
        {
            for (int i = 0; i < bronzeCards.Count; i++)
            {
                // Bronze entries are read from index 7 of the flat lists. That lines up with
                // AddAllCard's order when seven silver cards come first. Gold likewise starts at
                // 14.
                if (previous[i + 7] != current[i + 7])
                {
                    AddBronzeCards(previous[i + 7], current[i + 7], i);
                    check = true;
                    isBronze = true;
                }
            }
        }
        else if(cardType == "Gold")
        {
            for (int i = 0; i < goldCards.Count; i++)
            {
                if (previous[i + 14] != current[i + 14])
                {
                    AddGoldCards(previous[i + 14], current[i + 14], i);
                    check = true;
                    isGold = true;
                }
            }
        }
        
    }

    private void AddSilverCards(int prev, int current, int index)
    {
        // Example: a count going from 0 to 3 at index 1 adds silverCards[1] three times to
        // boughtCards, and adds 3 to cardNumber and the card once to boughtFivePack.
        int tempNumber = current - prev;
        for (int j = 0; j < tempNumber; j++)
        {
            boughtCards.Add(silverCards[index]);
        }
        cardNumber.Add(tempNumber);
        boughtFivePack.Add(silverCards[index]);
    }

    private void AddBronzeCards(int prev, int current, int index)
    {
        int tempNumber = current - prev;
        Debug.Log(tempNumber);
        for (int j = 0; j < tempNumber; j++)
        {
            boughtCards.Add(bronzeCards[index]);
        }
        cardNumber.Add(tempNumber);
        boughtFivePack.Add(bronzeCards[index]);
    }

    private void AddGoldCards(int prev, int current, int index)
    {
        int tempNumber = current - prev;
        Debug.Log(tempNumber);
        for (int j = 0; j < tempNumber; j++)
        {
            boughtCards.Add(goldCards[index]);
        }
        cardNumber.Add(tempNumber);
        boughtFivePack.Add(goldCards[index]);
    }
}
