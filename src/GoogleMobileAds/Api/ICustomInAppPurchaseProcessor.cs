/*
 * Takes a custom in-app purchase, which carries its product id and a way to record the outcome.
 */
namespace GoogleMobileAds.Api
{
    public interface ICustomInAppPurchaseProcessor
    {
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
