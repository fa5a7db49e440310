using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Scene-level ad facade: holds the SDK listener wiring, the placement names and the one pending
/// rewarded-video caller.
/// </summary>
public class IronSourceAdsController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so any later instance replaces it; callers reach the controller only through
    /// this field.
    /// </summary>
    public static IronSourceAdsController AdsController;

    /// <summary>
    /// Rewarded placement names; RewardedVideoAdRewardedEvent compares the placement name against
    /// these exact strings, so a renamed value stops matching.
    /// </summary>
    static string Free_Energy = "Free_Energy";
    static string Daily_Login_Bonus = "Daily_Login_Bonus";
    static string Free_Pechanium = "Free_Pechanium";
    static string Free_Coins = "Free_Coins";
    static string Upgrade_Timer = "Upgrade_Timer";

    /// <summary>
    /// Interstitial placement used only by RequestOrShowAdMainMenu, the one path gated by the
    /// requested flag and adInterval.
    /// </summary>
    static string Int_Main_Menu = "Main_Menu";

    public string Int_Over_End = "Over_End";
    public string Int_Innings_End = "Innings_End";
    public string Int_Exit_Game = "Exit_Game";
    public string Int_Wicket = "Wicket";
    public string Int_Store = "Store";
    public string Int_Match_End = "Match_End";
    public string Int_50Runs = "50Runs";
    public string Int_100Runs = "100Runs";
    

    /// <summary>
    /// The caller of the latest rewarded show; replaced on every show, so only the last caller is
    /// told when a reward arrives.
    /// </summary>
    IVideoUser videoUser;

    public float AVERAGE_SESSION_LENGTH = 500.0f;

    public int AD_LIMIT = 5;

    void Start()
    {
        // Init must precede the load in Wait, which runs at least three seconds later.
        IronSource.Agent.init("YOUR_IRONSOURCE_APP_KEY");
        IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
        IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;
        IronSourceEvents.onRewardedVideoAdStartedEvent += RewardedVideoAdStartedEvent;
        IronSourceEvents.onRewardedVideoAdEndedEvent += RewardedVideoAdEndedEvent;
        IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
        IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;

        IronSourceEvents.onInterstitialAdReadyEvent += InterstitialAdReadyEvent;
        IronSourceEvents.onInterstitialAdLoadFailedEvent += InterstitialAdLoadFailedEvent;
        IronSourceEvents.onInterstitialAdShowSucceededEvent += InterstitialAdShowSucceededEvent;
        IronSourceEvents.onInterstitialAdShowFailedEvent += InterstitialAdShowFailedEvent;
        IronSourceEvents.onInterstitialAdClickedEvent += InterstitialAdClickedEvent;
        IronSourceEvents.onInterstitialAdOpenedEvent += InterstitialAdOpenedEvent;
        IronSourceEvents.onInterstitialAdClosedEvent += InterstitialAdClosedEvent;

        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        // Delays the first interstitial load by three seconds after Start.
        yield return new WaitForSeconds(3);
        IronSource.Agent.loadInterstitial();
    }

    /// <summary>
    /// Runs before Start, so the user id is set before the SDK is initialised.
    /// </summary>
    void Awake()
    {
        AdsController = this;
        IronSource.Agent.setUserId(SystemInfo.deviceUniqueIdentifier);
    }

    /// <summary>
    /// False means the next main-menu call loads instead of showing; every successful show resets
    /// it, so the next main-menu call loads again.
    /// </summary>
    bool requested = false;

    /// <summary>
    /// Holds default(DateTime) until the first show, so the first gap is very large and passes any
    /// adInterval.
    /// </summary>
    DateTime lastAdShownTime;

    /// <summary>
    /// Never assigned here, so it stays 0 and the gap check passes after any positive elapsed time.
    /// </summary>
    float adInterval;

    /// <summary>
    /// Alternates per call: the first call loads, a later call shows only if the gap exceeds
    /// adInterval and an ad is ready.
    /// </summary>
    public void RequestOrShowAdMainMenu()
    {
        if (!requested)
        {
            IronSource.Agent.loadInterstitial();
            requested = true;
        }
        else
        {
            // Local wall-clock time; moving the device clock back can make this negative and hold
            // the ad back.
            double seconds = (DateTime.Now - lastAdShownTime).TotalSeconds;

            Debug.Log(seconds);

            if (seconds > adInterval)
            {
                // If no ad is ready, requested stays true, so later calls keep trying to show until
                // a load fails.
                if (IronSource.Agent.isInterstitialReady())
                {
                    IronSource.Agent.showInterstitial(Int_Main_Menu);
                    requested = false;
                    lastAdShownTime = DateTime.Now;
                }
            }
        }
    }

    public void RequestInterstetialAds()
    {
        IronSource.Agent.loadInterstitial();
    }

    /// <summary>
    /// The match-moment shows below skip the gap check and show whenever an ad is ready, but still
    /// reset requested and the timestamp.
    /// </summary>
    public void RequestOrShowAdOverEnd()
    {
        if(IronSource.Agent.isInterstitialReady())
        {
            IronSource.Agent.showInterstitial(Int_Over_End);
            requested = false;
            lastAdShownTime = DateTime.Now;
        }
    }

    public void RequestOrShowAdInningsEnd()
    {
        if (IronSource.Agent.isInterstitialReady())
        {
            IronSource.Agent.showInterstitial(Int_Innings_End);
            requested = false;
            lastAdShownTime = DateTime.Now;
        }
    }

    public void RequestOrShowAdExitGame()
    {
        if (IronSource.Agent.isInterstitialReady())
        {
            IronSource.Agent.showInterstitial(Int_Exit_Game);
            requested = false;
            lastAdShownTime = DateTime.Now;
        }
    }

    public void RequestOrShowAdWicket()
    {
        if (IronSource.Agent.isInterstitialReady())
        {
            IronSource.Agent.showInterstitial(Int_Wicket);
            requested = false;
            lastAdShownTime = DateTime.Now;
        }
    }

    public void RequestOrShowAdStore()
    {
        if (IronSource.Agent.isInterstitialReady())
        {
            IronSource.Agent.showInterstitial(Int_Store);
            requested = false;
            lastAdShownTime = DateTime.Now;
        }
    }

    public void RequestOrShowAdMatchEnd()
    {
        if (IronSource.Agent.isInterstitialReady())
        {
            IronSource.Agent.showInterstitial(Int_Match_End);
            requested = false;
            lastAdShownTime = DateTime.Now;
        }
    }

    public void RequestOrShowAdFifty()
    {
        if (IronSource.Agent.isInterstitialReady())
        {
            IronSource.Agent.showInterstitial(Int_50Runs);
            requested = false;
            lastAdShownTime = DateTime.Now;
        }
    }

    public void RequestOrShowAdHundred()
    {
        if (IronSource.Agent.isInterstitialReady())
        {
            IronSource.Agent.showInterstitial(Int_100Runs);
            requested = false;
            lastAdShownTime = DateTime.Now;
        }
    }

    /// <summary>
    /// Nothing happens and the caller is not stored when no video is available, so the caller gets
    /// no callback in that case.
    /// </summary>
    public void FreeEnergyVideo(IVideoUser user)
    {
        if (IronSource.Agent.isRewardedVideoAvailable())
        {
            videoUser = user;
            IronSource.Agent.showRewardedVideo(Free_Energy);
        }
    }

    public void FreePechaniumVideo(IVideoUser user)
    {
        if (IronSource.Agent.isRewardedVideoAvailable())
        {
            videoUser = user;
            IronSource.Agent.showRewardedVideo(Free_Pechanium);
        }
    }

    public void FreeCoinVideo(IVideoUser user)
    {
        if (IronSource.Agent.isRewardedVideoAvailable())
        {
            videoUser = user;
            IronSource.Agent.showRewardedVideo(Free_Coins);
        }
    }

    public void UpgradeTimerVideo(IVideoUser user)
    {
        if (IronSource.Agent.isRewardedVideoAvailable())
        {
            videoUser = user;
            IronSource.Agent.showRewardedVideo(Upgrade_Timer);
        }
    }

    /// <summary>
    /// Forwards app pause and resume to the SDK.
    /// </summary>
    void OnApplicationPause(bool isPaused)
    {
        IronSource.Agent.onApplicationPause(isPaused);
    }

    //Invoked when the RewardedVideo ad view has opened.
    //Your Activity will lose focus. Please avoid performing heavy 
    //tasks till the video ad will be closed.
    void RewardedVideoAdOpenedEvent()
    {

    }
    //Invoked when the RewardedVideo ad view is about to be closed.
    //Your activity will now regain its focus.
    void RewardedVideoAdClosedEvent()
    {

    }
    //Invoked when there is a change in the ad availability status.
    //@param - available - value will change to true when rewarded videos are available. 
    //Value will change to false when no videos are available.
    void RewardedVideoAvailabilityChangedEvent(bool available)
    {
        bool rewardedVideoAvailability = available;
    }

    //Invoked when the video ad starts playing.
    void RewardedVideoAdStartedEvent()
    {

    }
    //Invoked when the video ad finishes plaing.
    void RewardedVideoAdEndedEvent()
    {
        Debug.Log("Video end callback");
    }
    //Invoked when the user completed the video and should be rewarded. 
    //@param - placement - placement object which contains the reward data
    void RewardedVideoAdRewardedEvent(IronSourcePlacement placement)
    {
        // Each branch below only logs; the reward itself is left to videoUser.VideoCompleted.
        Debug.Log("reward callback. placement " + placement.getPlacementName() + ", " + placement.getRewardAmount());

        if (placement.getPlacementName() == Free_Coins)
        {
            Debug.Log("got Free coin");
            
        }
        else if(placement.getPlacementName() == Free_Pechanium)
        {
            Debug.Log("got Free pechanium");
            
        }
        else if(placement.getPlacementName() == Free_Energy)
        {
            Debug.Log("got Free energy");
            
        }
        else if (placement.getPlacementName() == Upgrade_Timer)
        {
            Debug.Log("timer upgraded");
        }
        else if (placement.getPlacementName() == Daily_Login_Bonus)
        {
            Debug.Log("login bonus got");
        }

        // Runs for any placement name, matched or not; throws if no rewarded show has stored a
        // caller yet.
        videoUser.VideoCompleted();
    }
    //Invoked when the Rewarded Video failed to show
    void RewardedVideoAdShowFailedEvent(IronSourceError error)
    {
    }
    //Invoked when the interstitial ad failed to load.
    void InterstitialAdLoadFailedEvent(IronSourceError error)
    {
        requested = false;
    }
    //Invoked when the interstitial ad was shown.
    void InterstitialAdShowSucceededEvent()
    {
    }
    //Invoked when the ad fails to show.
    void InterstitialAdShowFailedEvent(IronSourceError error)
    {

    }
    // Invoked when end user clicked on the interstitial ad
    void InterstitialAdClickedEvent()
    {

    }
    //Invoked when the interstitial ad closed and the user goes back to the application screen.
    void InterstitialAdClosedEvent()
    {        
        // Loads the next interstitial as soon as one closes, so match-moment shows find one ready.
        IronSource.Agent.loadInterstitial();
    }
    //Invoked when the Interstitial is Ready to shown after load function is called
    void InterstitialAdReadyEvent()
    {
       
    }
    //Invoked when the Interstitial Ad Unit has opened
    void InterstitialAdOpenedEvent()
    {
        
    }
}
