// Stand-in for the Google Mobile Ads SDK (AdMob), an ad service that can't be had here: an
// interstitial loads as soon as it is requested and is done as soon as it is shown. The event
// argument and size types are named by the SDK's client interfaces in src/GoogleMobileAds/Common.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        /// <summary>The ad is seen and closed at once; it must be loaded again to show again.</summary>
        public void Show() => loaded = false;
    }

    public class AdSize { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
