namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad types that are handled by the Google Mobile Ads SDK. Several types of
    /// native ad assets are available to the app.
    /// </summary>
    public enum NativeAdType {
        /// <summary>
        /// Represents a custom template ad which may be constructed by the publisher.
        /// </summary>
        CustomTemplate = 0
    }
}
