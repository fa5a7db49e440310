/*
 * A completed purchase identified by its product id, with FinishPurchase to conclude it.
 */
namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseResult
    {
        string ProductId { get; }

        void FinishPurchase();
    }
}
