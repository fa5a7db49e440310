/*
 * Outcome recorded for a custom purchase, with fixed values from Failure at 0 to InvalidProduct at
 * 3.
 */
namespace GoogleMobileAds.Api
{
    public enum PurchaseResolutionType {
        Failure = 0,
        Success = 1,
        Cancelled = 2,
        InvalidProduct = 3,
    }
}
