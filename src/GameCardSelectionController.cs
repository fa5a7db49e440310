/*
 * Runs the pre-match card picker. Awake groups the player's gold, silver and bronze cards into
 * seven three-card lists. Choosing batting or bowling on the intro panel binds those lists to the
 * inventory tiles and collects the slots. Clicking a tile stores its list through SelectedCardList
 * and prepares every slot. GetInfoFromGameSlot fills selectedCards[index], locks the tile and
 * animates a copy into the slot, and SlotCardDeleted undoes one slot. Next spends one of each
 * chosen card before writing selectedCards to MatchConfig; Skip writes it without spending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameCardSelectionController : MonoBehaviour, IBackButtonSubscriber
{
    List<Card> teamBoosterList;
    List<Card> bulletTimeList;
    List<Card> shotStrenghtList;
    List<Card> earningBoosterlist;
    List<Card> runLimiterList;
    List<Card> wicketHunterList;
    List<Card> perfectBallList;
    CardCollection cardCollection;
    GameController controller;
    GameCardUI uiController;
    List<GameCardInfo> gameCards;



    /// <summary>
    /// Seven three-card lists in the order InitializeAllCard adds them; SetCard gives entry i to
    /// the i-th tile it finds.
    /// </summary>
    List<List<Card>> allCards;
    List<Card> selectedCardList;
    List<GameSlot> gameSlotList;

    IAudioController audioController;

    /// <summary>
    /// One entry per slot, three in all, with null marking an empty slot; this array is what
    /// MatchConfig receives.
    /// </summary>
    private Card[] selectedCards;
    /// <summary>
    /// The tile clicked last; targetGo is the slot of the latest placement, and MaintainTransition
    /// reads both when its move step starts.
    /// </summary>
    private GameObject firstGo;
    private GameObject targetGo;

    public GameObject introducingPanel;
    public  Button battingCard;
    public Button bowlingCard;
    public Button skipButton;
    public Animator _animator;
    
    /// <summary>
    /// Tier of the latest placed card, 0 gold, 1 silver, 2 bronze, shared by all slots.
    /// </summary>
    private int cardType;
    /// <summary>
    /// Tile whose card fills each slot, parallel to selectedCards.
    /// </summary>
    private GameObject[] cardGameObject;

    void Awake () {

        // InitializeData must come first: it creates the lists and fetches cardCollection that
        // InitializeAllCard reads.
        InitializeData();
       
        InitializeAllCard();
        audioController = AudioController.GetAudioController();
    
	}

    // Use this for initialization
    void Start () {
        // Runs in Start so GameCardUI.Awake has already filled its fields; the working panels stay
        // hidden until an intro choice.
        ButtonInteraction();
        OffAll();
        BackButtonController.backController.AddSubscriber(this);
	}
    private void OffAll()
    {
        uiController.inventoryPanel.SetActive(false);
        uiController.slotPanel.SetActive(false);
        uiController.slotPanel.SetActive(false); ;
        uiController.nextButton.gameObject.SetActive(false);
        uiController.shopButton.gameObject.SetActive(false);
    }
    private void OnAll()
    {
        uiController.inventoryPanel.SetActive(true);
        uiController.slotPanel.SetActive(true);
        uiController.slotPanel.SetActive(true); ;
        uiController.nextButton.gameObject.SetActive(true);
        uiController.shopButton.gameObject.SetActive(true);
    }

    private void ButtonInteraction()
    {
        uiController.nextButton.onClick.AddListener(()=>{
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            if (selectedCards != null)
            {
                
                Debug.Log(selectedCards.Length);
                // Each filled slot costs one copy of its card before the array is stored.
                for (int i = 0 ; i < selectedCards.Length; i++)
                {
                    if(selectedCards[i] != null)
                    {
                        selectedCards[i].BoughtAmount -= 1;
                    }
                    
                }

            }
            GameController.Controller().DataManager.MatchConfig.selectedCards = this.selectedCards;
            controller.GoToVsScreen();
            

        });
        // The HUD back button is hidden here, and BackPressed handles the hardware key.
        NewHud.GetHud().BackButton.gameObject.SetActive(false);

        uiController.shopButton.onClick.AddListener(()=>{
            Debug.Log("Shop Button clicked");
            controller.DataManager.ShopCollection.ShopReference = Scenes.CARD_SELECTION;
            controller.DataManager.ShopCollection.ShopState = ShopState.CARD;
            controller.GoToShop();
        });

        uiController.battingCard.onClick.AddListener(() => {

            BattingTabSelected();
           
        });

        uiController.bowlingCard.onClick.AddListener(() => {
            
            BowlingTabSelected();
           
        });

        // Stores the same array as Next but leaves every BoughtAmount unchanged.
        skipButton.onClick.AddListener(()=> {
           
            GameController.Controller().DataManager.MatchConfig.selectedCards = this.selectedCards;
            controller.GoToVsScreen();
        });

        // Both intro buttons hide the intro, show the working panels, bind the tiles and collect
        // the slots; they differ in which tab is left open.
        bowlingCard.onClick.AddListener(()=>{
            
            _animator.SetTrigger("off");
            introducingPanel.SetActive(false);
            OnAll();
            BowlingTabSelected();
            SetCard();
            GetAllSlot();
            uiController.bowlingCardPanel.SetActive(true);
        });

        battingCard.onClick.AddListener(()=>{
            
            _animator.SetTrigger("off");
            introducingPanel.SetActive(false);
            OnAll();
            SetCard();
            GetAllSlot();
            BattingTabSelected();
            uiController.bowlingCardPanel.SetActive(false);
        });
    }

    private void BowlingTabSelected()
    {
        uiController.battingCardPanel.SetActive(false);
        uiController.bowlingCardPanel.SetActive(true);
        // Both tabs are reset to normalState first, so just the chosen tab shows highlightState.
        ResetTab();
        uiController.bowlingImage.sprite = uiController.highlightState;
    }

    public void BattingTabSelected()
    {
        uiController.battingCardPanel.SetActive(true);
        uiController.bowlingCardPanel.SetActive(false);
        ResetTab();
        uiController.battingImage.sprite = uiController.highlightState;
    }

    private void ResetTab()
    {
        uiController.battingImage.sprite = uiController.normalState;
        uiController.bowlingImage.sprite = uiController.normalState;
    }

    public void SetCard()
    {
        // Skips the last two children of inventoryPanel; with the four GameCardUI expects, that
        // leaves the batting and bowling panels. Their tiles are gathered batting first.
        for(int i = 0; i < uiController.inventoryPanel.transform.childCount - 2; i++)
        {
            for (int j = 0; j < uiController.inventoryPanel.transform.GetChild(i).childCount; j++)
            {
                gameCards.Add(uiController.inventoryPanel.transform.GetChild(i).GetChild(j).GetComponent<GameCardInfo>());
            }
        }

        for (int i = 0; i < gameCards.Count; i++)
        {
            gameCards[i].SetGameCardInfo(allCards[i], this);
        }
    }

    void InitializeData()
    {
        controller = GameController.Controller();
        teamBoosterList = new List<Card>();
        bulletTimeList = new List<Card>();
        shotStrenghtList = new List<Card>();
        earningBoosterlist = new List<Card>();
        runLimiterList = new List<Card>();
        wicketHunterList = new List<Card>();
        perfectBallList = new List<Card>();
        gameCards = new List<GameCardInfo>();
        cardCollection = controller.DataManager.GamePlayer.Inventory.CardCollection;
        uiController = this.GetComponent<GameCardUI>();
        allCards = new List<List<Card>>();
        gameSlotList = new List<GameSlot>();

        selectedCards = new Card[3]; 
        cardGameObject = new GameObject[3];
        for (int i = 0 ; i < 3 ; i ++)
        {
            selectedCards[i] = null;
        }
        
    }

    public void InitializeAllCard()
    {
        // Index k of GoldCards, SilverCards and BroonzeCards forms one category, ordered to match
        // GameCardInfo's indexes 0 to 2.
        teamBoosterList.Add(cardCollection.GoldCards[0]);
        teamBoosterList.Add(cardCollection.SilverCards[0]);
        teamBoosterList.Add(cardCollection.BroonzeCards[0]);

        bulletTimeList.Add(cardCollection.GoldCards[1]);
        bulletTimeList.Add(cardCollection.SilverCards[1]);
        bulletTimeList.Add(cardCollection.BroonzeCards[1]);

        shotStrenghtList.Add(cardCollection.GoldCards[2]);
        shotStrenghtList.Add(cardCollection.SilverCards[2]);
        shotStrenghtList.Add(cardCollection.BroonzeCards[2]);

        earningBoosterlist.Add(cardCollection.GoldCards[3]);
        earningBoosterlist.Add(cardCollection.SilverCards[3]);
        earningBoosterlist.Add(cardCollection.BroonzeCards[3]);

        runLimiterList.Add(cardCollection.GoldCards[4]);
        runLimiterList.Add(cardCollection.SilverCards[4]);
        runLimiterList.Add(cardCollection.BroonzeCards[4]);

        wicketHunterList.Add(cardCollection.GoldCards[5]);
        wicketHunterList.Add(cardCollection.SilverCards[5]);
        wicketHunterList.Add(cardCollection.BroonzeCards[5]);

        perfectBallList.Add(cardCollection.GoldCards[6]);
        perfectBallList.Add(cardCollection.SilverCards[6]);
        perfectBallList.Add(cardCollection.BroonzeCards[6]);

        // This order decides which tile shows what: collection index 2 goes to the first tile, 0
        // to the second, 1 to the third.
        allCards.Add(shotStrenghtList);
        allCards.Add(teamBoosterList);     
        allCards.Add(bulletTimeList); 
        allCards.Add(earningBoosterlist);
        allCards.Add(runLimiterList);
        allCards.Add(wicketHunterList);
        allCards.Add(perfectBallList); 

    }

    private void GetAllSlot()
    {
        for (int i = 0 ; i < uiController.slotPanel.transform.childCount; i++)
        {
            gameSlotList.Add(uiController.slotPanel.transform.GetChild(i).GetComponent<GameSlot>());
        }

    }

    /// <summary>
    /// Returns the last clicked tile's list, or null before any click and after GetInfoFromGameSlot
    /// clears it.
    /// </summary>
    public List<Card> GetSelectedCard()
    {
        if (selectedCardList != null)
        {
            return selectedCardList;
        }
        return null;
    }

    /// <summary>
    /// Hides every tile's highlight, then gives each slot this controller and its index and returns
    /// it to its initial state.
    /// </summary>
    public void SelectedCardList(List<Card> selectedCardList, GameObject firstGo)
    {
        this.selectedCardList = selectedCardList;
        this.firstGo = firstGo;
        for (int i = 0 ; i < gameCards.Count; i ++)
        {
            gameCards[i].DeselectedAllCards();
        }
        for(int i = 0; i < gameSlotList.Count ; i++)
        {
            gameSlotList[i].SetSelectedCardList(this,i);
            gameSlotList[i].InitialSlotState();
        }
    }

    /// <summary>
    /// cardType 0, 1 or 2 picks the gold, silver or bronze label. Other slots are reset and
    /// selectedCardList cleared, so the next placement needs a fresh tile click.
    /// </summary>
    public void GetInfoFromGameSlot(Card selectedSingleCard, int index, GameObject targetGo, int cardType)
    {
      Debug.Log(selectedCards[index]);
        this.targetGo = targetGo;
      this.cardType = cardType;
      this.selectedCardList = null;
      for (int i = 0 ; i < gameCards.Count; i ++)
      {
          gameCards[i].DeselectedAllCards();
      }
      for(int j = 0; j < gameSlotList.Count ; j++)
      {
            if(j != index)
            {
                gameSlotList[j].ResetSlot();
                Debug.Log(j);
            }
           
      }

        // A slot keeps its first card.
        if (selectedCards[index] != null)
        {
            return;
        }

      // Locks the last clicked tile until SlotCardDeleted unlocks it.
      cardGameObject[index] = firstGo;

      cardGameObject[index].GetComponent<Button>().interactable = false;

        // The card is stored only when at least one copy is owned; the locking and animation run
        // either way.
        if (selectedCards[index] == null && selectedSingleCard.BoughtAmount > 0)
        {
            selectedCards[index] = selectedSingleCard;
        }

        GameObject tempGo = CreateCopy(selectedSingleCard, firstGo);

        StartCoroutine(MaintainTransition(tempGo));
        // The label previews the count after spending, so 3 silver shows 2.
        if (cardType == 2)
        {
            cardGameObject[index].GetComponent<GameCardInfo>().UpdateBronzeText();
        }
        else if (cardType == 1)
        {
            cardGameObject[index].GetComponent<GameCardInfo>().UpdateSilverText();
        }
        else if (cardType == 0)
        {
            cardGameObject[index].GetComponent<GameCardInfo>().UpdateGoldText();
        }

    }

    /// <summary>
    /// Timed from the start: fade in at 0.1 s, zoom to 5 at 0.3 s, move at 0.5 s, back to 1 at 0.7
    /// s, fade out at 1.0 s, destroy at 1.7 s.
    /// </summary>
    IEnumerator MaintainTransition(GameObject tempGo)
    {
        yield return new WaitForSeconds(0.1f);
        tempGo.AddComponent<FadeIn>().SetInfo();
        yield return new WaitForSeconds(0.2f);
        tempGo.AddComponent<ZoomIn>();
        tempGo.GetComponent<ZoomIn>().SetInfo(5f);

        yield return new WaitForSeconds(0.2f);
        tempGo.AddComponent<Movement>().SetInfo(firstGo, targetGo);
        yield return new WaitForSeconds(0.2f);
        tempGo.AddComponent<ZoomOut>().SetInfo(1f);
        yield return new WaitForSeconds(0.3f);
        tempGo.AddComponent<FadeOut>().SetInfo();
        yield return new WaitForSeconds(0.7f);
        Destroy(tempGo);
        yield return new WaitForSeconds(0.5f);

    }

    /// <summary>
    /// Picks the label to restore from the shared cardType, unlocks the tile and empties the slot,
    /// then calls InitializeAllCard and SetCard again, which rewrite the tiles' labels from
    /// BoughtAmount.
    /// </summary>
    public void SlotCardDeleted(Card deletedCard, int index)
    {

        if (cardType == 2)
        {
            cardGameObject[index].GetComponent<GameCardInfo>().AddBronzeText();
        }
        else if (cardType == 1)
        {
            cardGameObject[index].GetComponent<GameCardInfo>().AddSilverText();
        }
        else if (cardType == 0)
        {
            cardGameObject[index].GetComponent<GameCardInfo>().AddGoldText();
        }

        cardGameObject[index].GetComponent<Button>().interactable = true;
        selectedCards[index] = null;
        cardGameObject[index] = null;
        InitializeAllCard();
        SetCard();


    }

    /// <summary>
    /// Returns every collected slot to its initial state without touching selectedCards.
    /// </summary>
    public void SlotReset()
    {
        for (int i = 0; i < gameSlotList.Count; i++)
        {
            gameSlotList[i].InitialSlotState();
        }
    }

    public GameObject CreateCopy(Card card, GameObject firstGo)
    {
        // The copy starts transparent so FadeIn can reveal it, and becomes the last child of
        // mainPanel's parent so it draws above the panel while moving.
        GameObject tempGo = new GameObject("TempCard");
        Image im = tempGo.AddComponent<Image>();
        im.sprite = CardSpriteRef.instance.GetSprite(card.Name);
        im.preserveAspect = true;
        im.color = new Color(1f, 1f, 1f, 0);
        tempGo.transform.SetParent(uiController.mainPanel.transform.parent);
        tempGo.transform.localScale = new Vector3(1f, 1f, 1f);
        tempGo.transform.position = firstGo.transform.position;
        return tempGo;
    }


    public List<List<Card>> AllCards
    {
        get{ return allCards; }
    }

    /// <summary>
    /// Same sequence as the intro batting button, for callers outside this class.
    /// </summary>
    public void BattingCardOn()
    {
        _animator.SetTrigger("off");
        introducingPanel.SetActive(false);
        OnAll();
        SetCard();
        GetAllSlot();
        BattingTabSelected();
        uiController.bowlingCardPanel.SetActive(false);
    }

    /// <summary>
    /// Enables Next, hides fakeStart and marks this tutorial step done.
    /// </summary>
    internal void CardSelected()
    {
        uiController.nextButton.interactable = true;
        uiController.fakeStart.gameObject.SetActive(false);
        GameController.Controller().DataManager.TutorialController.CardSelectionSecondDone();
    }

	public void BackPressed()
	{
		ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
	}

}
