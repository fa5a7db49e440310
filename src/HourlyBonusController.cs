/*
 * Accrues a coin bonus based on stadium level over a countdown kept by the central timer, and lets
 * the player collect what has built up. Start reuses or creates the "HourlyBonus" timer subscriber
 * and Update recomputes earned coins from elapsed time each frame. The collect button credits the
 * coins and restarts the timer, and UpdateHourlyBonus rescales the remaining time when the stadium
 * levels up.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreData;

public class HourlyBonusController : MonoBehaviour
{
    GameController controller;
    Stadium stadium;
    const string HOURLY_BONUS = "HourlyBonus";
    public Text timerText;
    public Text stadiumLevel;
    public Text totalCoin;
    public Button collectButton;
    public Text coinAmount;
    public Animator animator;
    int totalTime;
    int remainingTime;
    int totalElapsedTime;
    int totalCoinEarned;
    float div;
    int currentStadiumLevel;

    ITimerSubscriber timerSubscriber;
    ICentralTimer centralTimer;
    int collectedCoin;

    [Space]
    public GameObject rayGo;
    public GameObject glowAnim;
    public Animator collectAnim;

    public Sprite grayImage;
    public Sprite normalImage;
    public Image collectButtonImage;
    public ParticleSystem particle;

    /// <summary>
    /// Both tables are indexed by stadium level minus one, so they cover levels 1 to 10. coins
    /// holds the full payout and time holds the countdown length for that level.
    /// </summary>
    int[] coins = new int[] {100,150,200,300,400,500,600,700,850,1000};
    int[] time = new int[] {1800 ,1800 ,3600 ,5400,7200,10800,14400,18000,21600,21600};
    const string COIN_ANIM = "coinVal";
    IAudioController audioController;

    void Awake()
    {
        controller = GameController.Controller();
        stadium = controller.DataManager.Stadium;
        centralTimer = CentralTimer.GetCentralTimer();  
        collectedCoin = 0;
        audioController = AudioController.GetAudioController();
    }

    void Start()
    {
        currentStadiumLevel = stadium.GetLevel();
        // Reusing a subscriber already registered with the central timer keeps its countdown
        // instead of restarting it.
        if(centralTimer.HasExistingSubscriber(HOURLY_BONUS))
        {
            timerSubscriber = centralTimer.GetSubscriber(HOURLY_BONUS);
        }
        else
        {
            timerSubscriber = new TimerSubscriber(HOURLY_BONUS,GetTime(currentStadiumLevel-1));
            centralTimer.AddSubscriber(timerSubscriber);
        }
        
        stadiumLevel.text = stadium.GetLevel().ToString();
        totalCoin.text = GetCoinBasedOnStadiumLevel(currentStadiumLevel-1).ToString();
        collectButton.onClick.AddListener(()=>{
            GameController.Controller().DataManager.GamePlayer.Inventory.TotalCoin += totalCoinEarned;
            GameController.Controller().UpdateInventory();
            // Restarting the countdown at the full time for the current level brings elapsed time,
            // and so earned coins, back to zero.
            timerSubscriber.SetExitTime(GetTime(GameController.Controller().DataManager.Stadium.GetLevel()-1));
            FirebaseAnalytics.HourlyCollectionButtonPressed(currentStadiumLevel,totalCoinEarned,controller.DataManager.GamePlayer.Inventory.TotalCoin,remainingTime);
            animator.SetFloat(COIN_ANIM,0);
            totalTime = 0;
            remainingTime = 0;
            totalElapsedTime = 0;
            totalCoinEarned = 0;
            div = 0;

            GameController.Controller().DataManager.SaveData();
            // The delay given to the push scheduler is the level's time multiplied by 1000.
            RGPluginsPushController.PushController().ScheduleLocalPushNotification(LocalPushFacility.HOURLYBONUS, GetTime(GameController.Controller().DataManager.Stadium.GetLevel()-1)*1000,LocalPushFacilityName.STADIUM);

            rayGo.SetActive(false);
            glowAnim.SetActive(false);
            collectAnim.enabled = false;
            audioController.PlayCommonSound(CommonSounds.CoinsAdded);
            particle.Play();
        });        
    }

    void Update()
    {
        // The name check keeps this method idle once the central timer no longer holds the
        // subscriber.
        if(timerSubscriber != null && centralTimer.HasExistingSubscriber(timerSubscriber.GetName()))
        {
            timerText.text = centralTimer.GetRemainingTime(HOURLY_BONUS);
            totalTime = GetTime(currentStadiumLevel-1);
            remainingTime = (int)timerSubscriber.GetExitTime();
            totalElapsedTime = totalTime - remainingTime;
            // Integer division: at level 1 each coin takes 1800/100 = 18 time units, so 900
            // elapsed gives 50 coins and an animator value of 50 × 1/100 = 0.5.
            totalCoinEarned = (totalElapsedTime)/GetPerCoinTime();
            div = 1f/GetCoinBasedOnStadiumLevel(currentStadiumLevel-1);
            if(totalCoinEarned > 0)
            {
                animator.SetFloat(COIN_ANIM,totalCoinEarned*div);
                collectButtonImage.sprite = normalImage;
                collectButton.interactable = true;
            }
            else
            {
                collectButtonImage.sprite = grayImage;
                collectButton.interactable = false;
                totalCoinEarned = 0;
            }
            coinAmount.text = totalCoinEarned.ToString();

            //FIRE GLOWING ANIMATION
            if(timerSubscriber.IsDone())
            {
                rayGo.SetActive(true);
                glowAnim.SetActive(true);
                collectAnim.enabled = true;
            }
        }
    }

    int GetPerCoinTime()
    {
        // Integer division, e.g. level 4 gives 5400/300 = 18.
        return GetTime(currentStadiumLevel-1)/GetCoinBasedOnStadiumLevel(currentStadiumLevel-1);
    }

    int GetCoinBasedOnStadiumLevel(int stadiumLevel)
    {
        return coins[stadiumLevel];
    }

    int GetTime(int stadiumLevel)
    {
        return time[stadiumLevel];
    }

    public void UpdateHourlyBonus()
    {
        int lvl = GameController.Controller().DataManager.Stadium.GetLevel();
        if(lvl > currentStadiumLevel)
        {
            stadiumLevel.text = lvl.ToString();
            totalCoin.text = GetCoinBasedOnStadiumLevel(lvl-1).ToString();
            if(timerSubscriber != null)
            {
                timerSubscriber = centralTimer.GetSubscriber(HOURLY_BONUS);
                remainingTime = (int)timerSubscriber.GetExitTime();
                // Elapsed time is kept across the level change and the remaining time is rebuilt
                // against the new total. Going from level 2 with 600 left (1200 elapsed) to level
                // 3 gives 3600 − 1200 = 2400 left.
                int currentTotalTime = GetTime(currentStadiumLevel-1);
                int elapsedTime = currentTotalTime - remainingTime;
                int newTotalTime = GetTime(lvl-1);
                int newRemainingTime = newTotalTime - elapsedTime;

                timerSubscriber.SetExitTime(newRemainingTime);
                currentStadiumLevel = lvl;
            }
        }
        else
        {
             // When the level has not risen, only the cached level is refreshed and the timer is
             // left alone.
             currentStadiumLevel = GameController.Controller().DataManager.Stadium.GetLevel();   
        }
    }
}
