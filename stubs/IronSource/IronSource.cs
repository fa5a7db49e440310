// Stand-in for the IronSource ad SDK: ads are always available and finish at once. A rewarded
// video raises opened, started, ended, rewarded and closed, in that order, as a watched ad does,
// so the game's reward path runs; an interstitial opens, shows and closes.
using System;
using System.Collections.Generic;
using System.Linq;

public class IronSourceError
{
    readonly int code;
    readonly string description;
    public IronSourceError(int code, string description) { this.code = code; this.description = description; }
    public int getCode() => code;
    public string getDescription() => description;
}

public class IronSourcePlacement
{
    readonly string placementName, rewardName;
    readonly int rewardAmount;
    public IronSourcePlacement(string placementName, string rewardName, int rewardAmount)
    {
        this.placementName = placementName; this.rewardName = rewardName; this.rewardAmount = rewardAmount;
    }
    public string getPlacementName() => placementName;
    public string getRewardName() => rewardName;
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
        Raise(onRewardedVideoAdOpenedEvent);
        Raise(onRewardedVideoAdStartedEvent);
        Raise(onRewardedVideoAdEndedEvent);
        Raise(onRewardedVideoAdRewardedEvent, new IronSourcePlacement(placement, "reward", 1));
        Raise(onRewardedVideoAdClosedEvent);
    }

    internal static void InterstitialLoaded() => Raise(onInterstitialAdReadyEvent);

    internal static void InterstitialShown()
    {
        Raise(onInterstitialAdOpenedEvent);
        Raise(onInterstitialAdShowSucceededEvent);
        Raise(onInterstitialAdClosedEvent);
    }

    internal static void AvailabilityChanged(bool available) => Raise(onRewardedVideoAvailabilityChangedEvent, available);

    // As Unity does for its own events, a listener whose object has been destroyed is not called:
    // an ad controller of an earlier start of the game does not hear this one's ads.
    static void Raise(Action handlers)
    {
        foreach (Action handler in Listening(handlers)) handler();
    }

    static void Raise<T>(Action<T> handlers, T argument)
    {
        foreach (Action<T> handler in Listening(handlers)) handler(argument);
    }

    static IEnumerable<Delegate> Listening(Delegate handlers) =>
        handlers == null ? Enumerable.Empty<Delegate>()
            : handlers.GetInvocationList().Where(h => !(h.Target is UnityEngine.Object o) || o != null);
}

public class IronSource
{
    public static IronSource Agent { get; } = new IronSource();
    bool interstitialReady;

    public string AppKey { get; private set; }
    public string UserId { get; private set; }

    public void init(string appKey)
    {
        AppKey = appKey;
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
