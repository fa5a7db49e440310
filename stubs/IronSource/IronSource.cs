// Stand-in for the IronSource ad SDK: ads are always available and finish at once. A rewarded
// video raises opened, started, ended, rewarded and closed, in that order, as a watched ad does,
// so the game's reward path runs; an interstitial opens, shows and closes. Each init is a new start
// of the SDK, so the listeners of an earlier start (an earlier run of the game in the same
// process, as the tests make) are not called.
using System;

/// <summary>Why an ad failed; no ad fails here.</summary>
public class IronSourceError { }

public class IronSourcePlacement
{
    readonly string placementName;
    readonly int rewardAmount;
    public IronSourcePlacement(string placementName, int rewardAmount)
    {
        this.placementName = placementName; this.rewardAmount = rewardAmount;
    }
    public string getPlacementName() => placementName;
    public int getRewardAmount() => rewardAmount;
}

public static class IronSourceEvents
{
    public static event Action onRewardedVideoAdOpenedEvent, onRewardedVideoAdClosedEvent, onRewardedVideoAdStartedEvent, onRewardedVideoAdEndedEvent;
    public static event Action<bool> onRewardedVideoAvailabilityChangedEvent;
    public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent, onInterstitialAdLoadFailedEvent, onInterstitialAdShowFailedEvent;
    public static event Action onInterstitialAdReadyEvent, onInterstitialAdShowSucceededEvent, onInterstitialAdClickedEvent,
        onInterstitialAdOpenedEvent, onInterstitialAdClosedEvent;

    internal static void RewardedVideoWatched(string placement)
    {
        onRewardedVideoAdOpenedEvent?.Invoke();
        onRewardedVideoAdStartedEvent?.Invoke();
        onRewardedVideoAdEndedEvent?.Invoke();
        onRewardedVideoAdRewardedEvent?.Invoke(new IronSourcePlacement(placement, 1));
        onRewardedVideoAdClosedEvent?.Invoke();
    }

    internal static void InterstitialLoaded() => onInterstitialAdReadyEvent?.Invoke();

    internal static void InterstitialShown()
    {
        onInterstitialAdOpenedEvent?.Invoke();
        onInterstitialAdShowSucceededEvent?.Invoke();
        onInterstitialAdClosedEvent?.Invoke();
    }

    internal static void AvailabilityChanged(bool available) => onRewardedVideoAvailabilityChangedEvent?.Invoke(available);

    /// <summary>A new start of the SDK: the listeners of an earlier start are dropped.</summary>
    internal static void DropListeners()
    {
        onRewardedVideoAdOpenedEvent = onRewardedVideoAdClosedEvent = onRewardedVideoAdStartedEvent = onRewardedVideoAdEndedEvent = null;
        onRewardedVideoAvailabilityChangedEvent = null;
        onRewardedVideoAdRewardedEvent = null;
        onRewardedVideoAdShowFailedEvent = onInterstitialAdLoadFailedEvent = onInterstitialAdShowFailedEvent = null;
        onInterstitialAdReadyEvent = onInterstitialAdShowSucceededEvent = onInterstitialAdClickedEvent = onInterstitialAdOpenedEvent = onInterstitialAdClosedEvent = null;
    }
}

public class IronSource
{
    public static IronSource Agent { get; } = new IronSource();
    bool interstitialReady;

    public string UserId { get; private set; }

    /// <summary>Starts the SDK afresh, as an app start does; the game subscribes its listeners after this.</summary>
    public void init(string appKey)
    {
        IronSourceEvents.DropListeners();
        IronSourceEvents.AvailabilityChanged(true);
    }
    public void setUserId(string userId) => UserId = userId;
    public void onApplicationPause(bool isPaused) { }
    public void loadInterstitial()
    {
        interstitialReady = true;
        IronSourceEvents.InterstitialLoaded();
    }
    public bool isInterstitialReady() => interstitialReady;
    public void showInterstitial(string placement)
    {
        interstitialReady = false;
        IronSourceEvents.InterstitialShown();
    }
    public bool isRewardedVideoAvailable() => true;
    public void showRewardedVideo(string placement) => IronSourceEvents.RewardedVideoWatched(placement);
}
