using UnityEngine;
using GoogleMobileAds.Api;
using System;

/// <summary>
/// Shows interstitials; the instance is set in Awake, so GetInstance returns null before that.
/// </summary>
public class AdmobController : MonoBehaviour
{
    private static AdmobController instance;
    // load Ads
    private InterstitialAd interstitial;    //Priority 1
    private InterstitialAd generalInterstitial;    //Priority 2
    private float adInterval;
    private bool requested;
    private DateTime lastAdShownTime;
    public float AVERAGE_SESSION_LENGTH=500f; //8.33 mins=500 sec in 30 min total session, divide by total ad count
    public int AD_LIMIT= 5; //number of times ad displayed in a session (excluding click type an iad)
    void Awake()
    {
        instance = this;

        // With the defaults, 500 / 5 gives 100 seconds between home scene ads.
        adInterval= AVERAGE_SESSION_LENGTH/ AD_LIMIT ; //100.
        // Starting the clock at launch means no home scene ad shows in the first interval.
        lastAdShownTime = System.DateTime.Now;
    }
    public static AdmobController GetInstance()
    {
        return instance;
    }
    public void RequestMinigameInterstitial()
    {
        string interstitialInningEnd = AdmobUnitIds.INNINGS_END_ANDROID;

        interstitial = new InterstitialAd(interstitialInningEnd);
        AdRequest request = new AdRequest.Builder().Build();

        interstitial.LoadAd(request);
    }
    public void ShowMinigameIntAd()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
    /// <summary>
    /// The first call only loads an ad; a later call shows it if loaded and the interval has
    /// passed, then the next call loads again.
    /// </summary>
    public void RequestOrShowAd()
    {
        string unitIdHomeSceneAd = AdmobUnitIds.HOME_SCENE_ANDROID;
        //if its not requested only request but not show.
        //when player launch the game for the first time.
        if (!requested)
        {

            generalInterstitial = new InterstitialAd(unitIdHomeSceneAd);
            AdRequest request = new AdRequest.Builder().Build();
            generalInterstitial.LoadAd(request);
            requested = true;
        }
        else //when player comes to this scene after playing game play.
        {
            // Uses local clock time, so a device clock change alters the measured gap.
            double timePassed = (System.DateTime.Now - lastAdShownTime).TotalSeconds;
            Debug.Log(timePassed);
            //show only when interval time is passed from last ad show timing.
            if (timePassed > adInterval && (generalInterstitial.IsLoaded()))
            {
                generalInterstitial.Show();
                requested = false;
                lastAdShownTime = System.DateTime.Now; //update lastAdshowntime to 'now' until the next interval.
            }
        }

    }


    /// <summary>
    /// Shares the one requested flag and the interstitial field with the other in-game ad calls, so
    /// a load made by one of them can be shown by another.
    /// </summary>
    public void RequestOrShowMiniGameAd() //inning end
    {

        string unitIdHomeSceneAd = AdmobUnitIds.INNINGS_END_ANDROID;

        //if its not requested only request but not show.
        //when player launch the game for the first time.
        if (!requested)
        {

            interstitial = new InterstitialAd(unitIdHomeSceneAd);
            AdRequest request = new AdRequest.Builder().Build();
            interstitial.LoadAd(request);
            requested = true;
        }
        else //when player comes to this scene after playing game play.
        {

            if (interstitial != null && interstitial.IsLoaded())
            {
                interstitial.Show();
                requested = false;
            }
        }

    }

    public void RequestOrShowMiniGameAdWicketFall()
    {

        string unitIdHomeSceneAd = AdmobUnitIds.WICKET_FALL;

        //if its not requested only request but not show.
        //when player launch the game for the first time.
        if (!requested)
        {

            interstitial = new InterstitialAd(unitIdHomeSceneAd);
            AdRequest request = new AdRequest.Builder().Build();
            interstitial.LoadAd(request);
            requested = true;
        }
        else //when player comes to this scene after playing game play.
        {

            if (interstitial != null && interstitial.IsLoaded())
            {
                interstitial.Show();
                requested = false;
            }
        }

    }

    public void RequestOrShowMiniGameAdOverEnd()
    {

        string unitIdHomeSceneAd = AdmobUnitIds.OVER_END;

        //if its not requested only request but not show.
        //when player launch the game for the first time.
        if (!requested)
        {

            interstitial = new InterstitialAd(unitIdHomeSceneAd);
            AdRequest request = new AdRequest.Builder().Build();
            interstitial.LoadAd(request);
            requested = true;
        }
        else //when player comes to this scene after playing game play.
        {

            if (interstitial != null && interstitial.IsLoaded())
            {
                interstitial.Show();
                requested = false;
            }
        }

    }

    public void RequestOrShowMiniGameAdExitGame() 
    {

        string unitIdHomeSceneAd = AdmobUnitIds.EXIT_GAME;

        //if its not requested only request but not show.
        //when player launch the game for the first time.
        if (!requested)
        {

            interstitial = new InterstitialAd(unitIdHomeSceneAd);
            AdRequest request = new AdRequest.Builder().Build();
            interstitial.LoadAd(request);
            requested = true;
        }
        else //when player comes to this scene after playing game play.
        {

            if (interstitial != null && interstitial.IsLoaded())
            {
                interstitial.Show();
                requested = false;
            }
        }

    }

    public void RequestOrShowMiniGameAdMatchEnd() 
    {

        string unitIdHomeSceneAd = AdmobUnitIds.SCOREBOARD;

        //if its not requested only request but not show.
        //when player launch the game for the first time.
        if (!requested)
        {

            interstitial = new InterstitialAd(unitIdHomeSceneAd);
            AdRequest request = new AdRequest.Builder().Build();
            interstitial.LoadAd(request);
            requested = true;
        }
        else //when player comes to this scene after playing game play.
        {

            if (interstitial != null && interstitial.IsLoaded())
            {
                interstitial.Show();
                requested = false;
            }
        }

    }



}
