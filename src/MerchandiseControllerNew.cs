/*
 * Runs the merchandise shop as a repeating cycle around a central timer keyed by the shop's
 * collection key. Update polls the timer and opens the ready panel once per expiry, and Collect
 * pays the earning and restarts the countdown. While waiting, the player may pay boostCost; three
 * seconds later a roll against boostSuccessChance either zeroes the timer's exit time or shows a
 * failure panel. When ready, the lucky draw restarts the countdown and spins shuffled prizes, and
 * the next Collect hands out the won prize. The flags isTimerRunning, collectionCalled and
 * isFromRoulete carry state between these steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreData;
using System.Linq;

public class MerchandiseControllerNew : MonoBehaviour, IRoulleteUser, IBackButtonSubscriber
{
    private GameController controller;
    private ICentralTimer centralTimer;
    private ITimerSubscriber timerSubscriber;
    private Merchandise merchandise;
    private MerchandiseLvlInfo merchandiseFacilityInfo;
    /// <summary>
    /// Duration given to a new timer subscriber and to every SetExitTime call that restarts the
    /// countdown.
    /// </summary>
    private const float COLLECTION_TIME = 1800;

    /// <summary>
    /// Names paired by index with itemSprites; SetCollectingInfo picks from the first GetLevel()
    /// entries, so both lists need at least that many items.
    /// </summary>
    List<string> merchandiseItems = new List<string>() { "Post Card", "Key Ring", "Poster", "Flags", "Plushies" ,"Action Figures",
    "Caps","Cups","Jersey","Signed Bat"};
    public List<Sprite> itemSprites;
    private MerchUI uiController;
    /// <summary>
    /// True while the countdown text is updated. CollectCollection's coin path and
    /// MoveToLuckyDrawPanel's spin only run once it is false, that is, once a collection is ready.
    /// </summary>
    private bool isTimerRunning;
    Outline headerOutline;
    Shadow headerShadow;
    Animator _animator;
    Color32 headerColor;

    /// <summary>
    /// Roulette prizes, rebuilt by SetRoullete before each lucky draw.
    /// </summary>
    List<RoulleteItemNew> itemList = new List<RoulleteItemNew>();
    /// <summary>
    /// Prize from the last roulette, stored by RoulleteCompleted and consumed by the roulette
    /// branch of CollectCollection.
    /// </summary>
    ItemPack item;
    /// <summary>
    /// Set while a roulette prize waits to be collected. MoveToCollectionPanel does nothing while
    /// it is set, and the Collect click clears it.
    /// </summary>
    bool isFromRoulete = false;
    /// <summary>
    /// Read by BackPressed to block the device back key during a boost or lucky draw.
    /// </summary>
    bool backButtonDisabled;

    /// <summary>
    /// Latches after Update opens the ready panel, so the switch happens once per expiry; the
    /// Collect click clears it.
    /// </summary>
    public bool collectionCalled = false;
    int numberOfBoosting = 0;
    bool hasCollected = false;
    int rouleteSelected = 0;

    IAudioController audioController;
    IVipController vipController;
    /// <summary>
    /// Points to the most recently awoken instance.
    /// </summary>
    public static MerchandiseControllerNew instance;

    void Awake()
    {
        instance = this;
        controller = GameController.Controller();
        centralTimer = CentralTimer.GetCentralTimer();
        audioController = AudioController.GetAudioController();
        uiController = GetComponent<MerchUI>();
        merchandise = controller.DataManager.Merchandise;
        merchandiseFacilityInfo = merchandise.GetCurrentMerchandiseLvlInfo();
        vipController = controller.DataManager.VipController;
        headerOutline = uiController.headerText.GetComponent<Outline>();
        headerShadow = uiController.headerText.GetComponent<Shadow>();
        _animator = uiController.headerText.GetComponent<Animator>();
        headerColor = new Color32(255, 255, 255, 255);
    }



    void Start()
    {
        // Reuses the timer already registered under the shop's collection key, which lets a
        // running cycle carry on across scene loads; the first visit starts the first cycle.
        if (centralTimer.HasExistingSubscriber(merchandise.CollectionKey))
        {
            timerSubscriber = centralTimer.GetSubscriber(merchandise.CollectionKey);
        }
        else
        {
            timerSubscriber = new TimerSubscriber(merchandise.CollectionKey, COLLECTION_TIME);
            centralTimer.AddSubscriber(timerSubscriber);
        }

        // Starts in the waiting state even when the timer was reused; if that timer has already
        // expired, the next Update switches to the ready panel.
        isTimerRunning = true;
        AddButtonInteraction();
        SetCollectingInfo();
        _animator.enabled = false;
        uiController.headerText.color = headerColor;
        // Values for the nine roulette entries, in SetRoullete's list order:
        // 24+20+15+13+10+5+5+5+3 = 100.
        coin1 = 24;
        coin2 = 20;
        coin3 = 15;
        energy1 = 13;
        energy2 = 10;
        pechaVal = 5;
        bronzeVal = 5;
        silverVal = 5;
        goldVal = 3;
        // Registers for the device back key, which BackPressed handles.
        BackButtonController.backController.AddSubscriber(this);
        BackButtonController.backController.AddBackSceneSuscriber();
        audioController.PlayMerchandiseBackground();
    }

    // Update is called once per frame
    void Update()
    {
        if (timerSubscriber != null)
        {
            if (isTimerRunning)
            {
                uiController.timerText.text = centralTimer.GetRemainingTime(timerSubscriber.GetName());
            }

        }

        // Runs every frame; collectionCalled stops the panel switch from repeating on later frames
        // while the timer stays done.
        if (timerSubscriber.IsDone() && !collectionCalled)
        {
            MoveToCollectionPanel();
            collectionCalled = true;
        }
    }

    private int VipIncrease(int earning)
    {
        // Percentage bonus with integer division: earning 250 at boost 10 gives 2500/100 = 25, and
        // earning 9 at boost 10 gives 0.
        int temp = ((earning * vipController.GetMerchandiseEarningBoost()) / 100);
        return temp;
    }

    private void SetCollectingInfo()
    {
        uiController.boostAmountText.text = "" + merchandiseFacilityInfo.boostCost;

        // The int overload of Random.Range excludes the upper bound, so level 3 picks index 0, 1
        // or 2.
        int randomIndex = Random.Range(0, merchandise.GetLevel());

        // The waiting panel shows earning plus the VIP bonus, while the collection panel below
        // shows only the base earning.
        uiController.textRewardAmountCollecting.text = "" + (merchandiseFacilityInfo.earning + VipIncrease(merchandiseFacilityInfo.earning));
        uiController.textItemNameCollecting.text = "" + merchandiseItems[randomIndex];
        uiController.imageItemCollecting.sprite = itemSprites[randomIndex];

        uiController.textRewardAmountCollection.text = "" + (merchandiseFacilityInfo.earning);
        uiController.textItemNameCollection.text = "" + merchandiseItems[randomIndex];
        uiController.imageItemCollection.sprite = itemSprites[randomIndex];

        // Collect stays disabled until the countdown ends or a boost succeeds.
        uiController.buttonCollect.interactable = false;

        ResetAllButton();
        uiController.buttonCollect.gameObject.SetActive(true);
        uiController.buttonBoost.gameObject.SetActive(true);

        uiController.boostButtonImage.enabled = false;

        uiController.boostActiveGO.SetActive(true);
    }

    public void AddButtonInteraction()
    {

        // CollectCollection runs first because it reads isFromRoulete to choose between coins and
        // the roulette prize. The flags are cleared after it returns, which starts a fresh cycle.
        uiController.buttonCollect.onClick.AddListener(() =>
        {
            CollectCollection();
            collectionCalled = false;
            isFromRoulete = false;
            _animator.enabled = false;
            uiController.headerText.color = headerColor;
            uiController.buttonBoost.interactable = true;
            uiController.coinAdded.SetTrigger("merchandise");

        });

        // The HUD back button stays disabled until BoostSuccesRate resolves the attempt and turns
        // it back on, or until MoveToBoostPanel finds that no boost can start.
        uiController.buttonBoost.onClick.AddListener(() =>
        {
            NewHud.GetHud().BackButton.interactable = false;
            uiController.buttonBoost.interactable = false;
            backButtonDisabled = true;
            MoveToBoostPanel();
            _animator.enabled = false;
            uiController.headerText.color = headerColor;
        });


        uiController.buttonLucky.onClick.AddListener(() =>
        {
            MoveToLuckyDrawPanel();
            _animator.enabled = false;
            uiController.headerText.color = headerColor;
            backButtonDisabled = true;
        });

        uiController.mainMenuButton.onClick.AddListener(() =>
        {
            MoveToMainPanel();
            _animator.enabled = false;
            uiController.headerText.color = headerColor;
        });

        // Marks the merchandise tutorial done before leaving for the home scene.
        NewHud.GetHud().BackButton.onClick.AddListener(() =>
        {
            controller.DataManager.TutorialController.MerchandiseTutorialDone();
            audioController.PlayCommonSound(CommonSounds.BackButton);
            controller.GoToHomeScene();

        });
    }

    /// <summary>
    /// Returns from the failure panel to the waiting panel; the main menu button shown after a
    /// failed boost leads here.
    /// </summary>
    private void MoveToMainPanel()
    {

        audioController.PlayCommonSound(CommonSounds.BackButton);
        uiController.failurePanel.SetActive(false);
        uiController.collectingPanel.SetActive(true);

        uiController.headerText.text = "Item On Sale";

        uiController.buttonCollect.gameObject.SetActive(true);
        uiController.collectButtonImage.enabled = true;
        uiController.collectActiveGO.SetActive(false);
        uiController.collectImage.gameObject.SetActive(false);
        uiController.mainMenuButton.gameObject.SetActive(false);
        uiController.boostImage.gameObject.SetActive(true);

    }

    private int coin1;
    private int coin2;
    private int coin3;
    private int energy1;
    private int energy2;
    private int pechaVal;
    private int bronzeVal;
    private int silverVal;
    private int goldVal;

    /// <summary>
    /// Stops the countdown text and opens the ready panel with Collect and lucky draw enabled. It
    /// is skipped while a roulette prize waits, so the prize panel stays up.
    /// </summary>
    private void MoveToCollectionPanel()
    {

        if (!isFromRoulete)
        {
            isTimerRunning = false;
            ResetAllPanel();
            uiController.collectingPanel.SetActive(false);
            uiController.collectionPanel.SetActive(true);

            ResetAllButton();
            uiController.buttonBoost.gameObject.SetActive(false);
            uiController.buttonCollect.gameObject.SetActive(true);
            uiController.collectButtonImage.enabled = false;
            uiController.collectActiveGO.SetActive(true);
            uiController.buttonLucky.gameObject.SetActive(true);
            uiController.luckyDrawButtonImage.enabled = false;
            uiController.luckyDrawActiveGO.SetActive(true);

            uiController.buttonCollect.interactable = true;
            uiController.headerText.text = "Collection Ready !!";
            _animator.enabled = true;
            uiController.buttonLucky.interactable = true;
        }


    }

    /// <summary>
    /// Starts a boost only when the player can pay boostCost and the countdown has not ended.
    /// Otherwise it re-enables the back and boost buttons that the click handler disabled.
    /// </summary>
    private void MoveToBoostPanel()
    {

        audioController.PlayMerchandiseSounds(MerchandiseSounds.Boosting);
        if (controller.DataManager.GamePlayer.Inventory.TotalCoin >= merchandiseFacilityInfo.boostCost && !timerSubscriber.IsDone())
        {
            ResetAllButton();
            uiController.buttonCollect.gameObject.SetActive(true);
            uiController.collectButtonImage.enabled = true;
            uiController.collectActiveGO.SetActive(false);

            uiController.buttonBoost.gameObject.SetActive(true);
            uiController.boostButtonImage.enabled = true;
            uiController.boostActiveGO.SetActive(false);

            ResetAllPanel();
            uiController.boostingPanel.SetActive(true);
            uiController.headerText.text = "Boosting....";
            // Coins are taken before the roll, so a failed boost still costs boostCost.
            controller.DataManager.GamePlayer.Inventory.TotalCoin -= merchandiseFacilityInfo.boostCost;
            NewHud.GetHud().UpdateInventoryPanel();
            StartCoroutine(DeactiveClock());
        }
        else
        {
            NewHud.GetHud().BackButton.interactable = true;
            uiController.buttonBoost.interactable = true;
            backButtonDisabled = false;
        }

        // Counts every press, including ones refused for lack of coins or because the countdown
        // had ended.
        numberOfBoosting++;
    }

    private void ResetAllPanel()
    {
        uiController.failurePanel.SetActive(false);
        uiController.boostingPanel.SetActive(false);
        uiController.collectingPanel.SetActive(false);
        uiController.collectionPanel.SetActive(false);
        uiController.rouleteWonPanel.SetActive(false);


    }

    private void ResetAllButton()
    {
        uiController.buttonCollect.gameObject.SetActive(false);
        uiController.buttonLucky.gameObject.SetActive(false);
        uiController.buttonBoost.gameObject.SetActive(false);
        uiController.mainMenuButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Keeps the boosting panel up for three seconds, then lifts the back-key block and rolls the
    /// outcome.
    /// </summary>
    public IEnumerator DeactiveClock()
    {
        yield return new WaitForSeconds(3);

        backButtonDisabled = false;
        BoostSucessOfFail();
    }

    int boostSuccessValue;

    private void BoostSucessOfFail()
    {


        // Integer roll from 0 to 99.
        boostSuccessValue = Random.Range(0, 100);


        BoostSuccesRate(boostSuccessValue, merchandiseFacilityInfo.boostSuccessChance);


    }

    public void BoostSuccesRate(float randomVal, float percentage)
    {
        // Success needs a roll from 1 up to the chance. With chance 30, rolls 1 to 30 succeed,
        // which is 30 of the 100 outcomes; a roll of 0 always fails.
        if (randomVal > 0 && randomVal <= percentage)
        {
            ResetAllButton();

            ResetAllPanel();

            uiController.collectionPanel.SetActive(true);

            uiController.buttonCollect.gameObject.SetActive(true);
            uiController.collectButtonImage.enabled = false;
            uiController.collectActiveGO.SetActive(true);

            uiController.buttonLucky.gameObject.SetActive(true);
            uiController.luckyDrawButtonImage.enabled = false;
            uiController.luckyDrawActiveGO.SetActive(true);

            uiController.headerText.text = "Colection Ready !";

            isTimerRunning = false;
            uiController.buttonCollect.interactable = true;
            uiController.buttonLucky.interactable = true;

            uiController.collectImage.gameObject.SetActive(true);
            // Zeroes the timer's exit time while the panel already shows the collection as ready.
            timerSubscriber.SetExitTime(0);
            audioController.PlayMerchandiseSounds(MerchandiseSounds.BoostingSuccess);
            NewHud.GetHud().BackButton.interactable = true;

        }
        else if (timerSubscriber.IsDone())
        {
            // The countdown ran out during the three-second wait, so a failed roll still leads to
            // the normal ready panel.
            MoveToCollectionPanel();
            NewHud.GetHud().BackButton.interactable = true;
        }
        else
        {
            // Failed roll: shows the failure panel with a red header outline and shadow. The
            // player may boost again or go back through the main menu button.
            uiController.boostingPanel.SetActive(false);
            uiController.failurePanel.SetActive(true);
            uiController.buttonCollect.gameObject.SetActive(false);
            uiController.mainMenuButton.gameObject.SetActive(true);
            uiController.mainMenuButtonImage.enabled = false;
            uiController.mainMenuActiveGO.SetActive(true);
            uiController.buttonCollect.gameObject.SetActive(false);
            uiController.boostActiveGO.SetActive(true);
            uiController.boostButtonImage.enabled = false;
            uiController.headerText.text = "Boosting Failed!";
            headerOutline.effectColor = new Color32(255, 0, 30, 255);
            headerShadow.effectColor = new Color32(255, 0, 30, 255);
            audioController.PlayMerchandiseSounds(MerchandiseSounds.BoostingFailure);
            NewHud.GetHud().BackButton.interactable = true;
            uiController.buttonBoost.interactable = true;
        }

    }

    /// <summary>
    /// Rebuilds the prizes on every press. The spin only runs when a collection is ready, and it
    /// restarts the countdown, so the lucky draw replaces collecting coins for that cycle.
    /// </summary>
    private void MoveToLuckyDrawPanel()
    {
        SetRoullete();
        audioController.PlayMerchandiseSounds(MerchandiseSounds.BoostingSuccess);
        if (isTimerRunning == false)
        {
            isTimerRunning = true;
            ResetAllPanel();
            uiController.rouleteHolder.SetActive(true);
            StartCoroutine(RoulleteManager.instance.RunRoullete(itemList, this));
            timerSubscriber.SetExitTime(COLLECTION_TIME);
            uiController.buttonCollect.interactable = false;
            uiController.buttonLucky.interactable = false;
            isTimerRunning = true;
            uiController.headerText.text = "Test Your Luck";

            uiController.collectImage.gameObject.SetActive(false);
            uiController.collectActiveGO.SetActive(false);
            uiController.luckyDrawActiveGO.SetActive(false);
            uiController.collectButtonImage.enabled = true;
            uiController.luckyDrawButtonImage.enabled = true;
            // The back button stays off during the spin; RoulleteCompleted turns it back on when a
            // prize arrives.
            NewHud.GetHud().BackButton.interactable = false;
        }

        // Counts every press, whether or not a spin started.
        rouleteSelected++;
    }


    private void CollectCollection()
    {
        audioController.PlayMerchandiseSounds(MerchandiseSounds.CollectResource);
        // Coin path: pays earning plus the VIP bonus, while the daily quest and the season report
        // record only the base earning.
        if (isTimerRunning == false && !isFromRoulete)
        {
            isTimerRunning = true;
            controller.DataManager.GamePlayer.Inventory.TotalCoin +=
                merchandiseFacilityInfo.earning + VipIncrease(merchandiseFacilityInfo.earning);

            controller.DataManager.QuestCollection.DailyQuestEarning += merchandiseFacilityInfo.earning;

            controller.DataManager.GamePlayer.SeasonStat.EarningReport.AddMerchandiseEarning(merchandiseFacilityInfo.earning);

            NewHud.GetHud().UpdateInventoryPanel();
            uiController.collectionPanel.SetActive(false);
            uiController.collectingPanel.SetActive(true);
            uiController.buttonBoost.gameObject.SetActive(true);
            uiController.boostButtonImage.enabled = false;
            uiController.boostActiveGO.SetActive(true);
            uiController.buttonLucky.gameObject.SetActive(false);
            // Restarts the countdown for the next cycle.
            timerSubscriber.SetExitTime(COLLECTION_TIME);
            uiController.buttonCollect.interactable = false;

            uiController.collectImage.gameObject.SetActive(false);
            uiController.collectButtonImage.enabled = true;
            uiController.headerText.text = "Item On Sale";
            _animator.enabled = false;
            uiController.headerText.color = headerColor;
            StartCoroutine(TakingTime());
            Debug.Log("coin collect");

        }
        else
        {

            // Roulette path: hands out the prize stored by RoulleteCompleted through ConsumeItem.
            // The countdown was already restarted when the spin began and is set to the full
            // duration again here.
            ResetAllPanel();
            uiController.collectingPanel.SetActive(true);

            ResetAllButton();
            uiController.buttonCollect.gameObject.SetActive(true);
            uiController.buttonCollect.interactable = false;
            uiController.buttonBoost.gameObject.SetActive(true);
            uiController.boostButtonImage.enabled = false;
            uiController.boostActiveGO.SetActive(true);

            isTimerRunning = true;
            timerSubscriber.SetExitTime(COLLECTION_TIME);
            Debug.Log("this is second time collection");
            Debug.Log(item.Name);
            item.ConsumeItem();
            NewHud.GetHud().UpdateInventoryPanel();

            uiController.collectImage.gameObject.SetActive(false);
            uiController.boostImage.gameObject.SetActive(true);
            uiController.headerText.text = "Item On Sale";
            uiController.collectButtonImage.enabled = true;
            uiController.collectActiveGO.SetActive(false);
            _animator.enabled = false;
            uiController.headerText.color = headerColor;


        }

        hasCollected = true;
        // Both paths count as one merchandise collection event, and the event state is saved.
        GameController.Controller().DataManager.EventManager.EventCompleted(CoreData.Event.CollectFromMerchandise, 1);
        GameController.Controller().DataManager.SaveEventManager();
    }

    /// <summary>
    /// Plays the coin effect three times, 0.2 seconds apart, from the prize image to the HUD coin
    /// panel.
    /// </summary>
    IEnumerator TakingTime()
    {
        for (int i = 0; i < 3; i++)
        {
            CurrencyEffect.instance.CoinEffect(uiController.wonItemImage.gameObject, NewHud.GetHud().CoinPanel);
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Fills nine entries (three coin packs, two energy packs, a PechaniumPack and three boost
    /// cards), each paired with its value from Start, then shuffles them.
    /// </summary>
    private void SetRoullete()
    {
        Debug.Log("pecha value" + pechaVal);
        if (itemList.Count > 0)
        {
            itemList.Clear();
        }
        // Coin amounts scale with earning: at 250 they are 250/5 = 50, 250, and RoundToInt(375) =
        // 375.
        itemList.Add(

            new RoulleteItemNew(new CoinItemPack("Coin", merchandiseFacilityInfo.earning / 5, string.Empty, string.Empty, string.Empty)
            , coin1));

        itemList.Add(

            new RoulleteItemNew(new CoinItemPack("Coin", merchandiseFacilityInfo.earning, string.Empty, string.Empty, string.Empty)
            , coin2));
        itemList.Add(

           new RoulleteItemNew(new CoinItemPack("Coin", Mathf.RoundToInt(merchandiseFacilityInfo.earning * 1.5f), string.Empty, string.Empty, string.Empty)
           , coin3));
        // The level product is divided as an integer before rounding: level 4 gives 20/3 = 6
        // energy here and 40/3 = 13 in the next entry.
        itemList.Add(

            new RoulleteItemNew(new EnergyItemPack("Energy", int.Parse(Mathf.Round((merchandise.GetLevel() * 5) / 3).ToString()), string.Empty, string.Empty, string.Empty)
            , energy1));
        itemList.Add(

            new RoulleteItemNew(new EnergyItemPack("Energy", int.Parse(Mathf.Round((merchandise.GetLevel() * 10) / 3).ToString()), string.Empty, string.Empty, string.Empty)
            , energy2));
        itemList.Add(

           new RoulleteItemNew(new PechaniumPack(merchandise.GetLevel()), pechaVal));
        itemList.Add(

           new RoulleteItemNew(new BoostCardUnique("BronzeCard", 1, string.Empty, string.Empty, Currency.COIN, 1), bronzeVal));
        itemList.Add(

           new RoulleteItemNew(new BoostCardUnique("SilverCard", 1, string.Empty, string.Empty, Currency.COIN, 1), silverVal));
        itemList.Add(

           new RoulleteItemNew(new BoostCardUnique("GoldCard", 1, string.Empty, string.Empty, Currency.COIN, 1), goldVal));

        Shuffle(itemList);
    }

    /// <summary>
    /// Fisher–Yates shuffle: each position i swaps with a random index from i to the end, since
    /// Random.Range excludes Count, so every order is equally likely.
    /// </summary>
    private void Shuffle(List<RoulleteItemNew> list)
    {
        for (int i = 0; i < list.Count; i++)
        {

            int index = Random.Range(i, list.Count);
            RoulleteItemNew temp = list[i];
            list[i] = list[index];
            list[index] = temp;
        }
    }

    /// <summary>
    /// Stores the result even when it is null. Only a non-null prize opens the won panel, enables
    /// Collect and sets isFromRoulete, so the next Collect takes the roulette path.
    /// </summary>
    public void RoulleteCompleted(CardPack item)
    {
        this.item = item;
        if (item != null)
        {
            uiController.rouleteHolder.SetActive(false);
            uiController.rouleteWonPanel.SetActive(true);
            uiController.wonItemValue.text = "+" + item.Quantity;
            uiController.wonItemName.text = item.Name;
            // Loads the prize sprite from Resources by the item's name under _merchandise.
            uiController.wonItemImage.sprite = Resources.Load<Sprite>("_merchandise/" + item.Name);
            uiController.buttonCollect.interactable = true;
            uiController.headerText.text = "You Won";
            backButtonDisabled = false;
            uiController.collectButtonImage.enabled = false;
            uiController.collectActiveGO.SetActive(true);
            isFromRoulete = true;
            NewHud.GetHud().BackButton.interactable = true;
        }

    }

    /// <summary>
    /// Device back key: shows a toast while a boost or spin blocks leaving, and otherwise returns
    /// home.
    /// </summary>
    public void BackPressed()
    {
        if (backButtonDisabled)
        {
            ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
        }
        else
        {
            audioController.PlayCommonSound(CommonSounds.BackButton);
            controller.GoToHomeScene();
        }
    }


}
