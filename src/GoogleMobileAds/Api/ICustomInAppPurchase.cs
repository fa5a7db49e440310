/*
 * A custom purchase identified by its product id, whose outcome is recorded as a
 * PurchaseResolutionType.
 */
namespace GoogleMobileAds.Api
{
public interface ICustomInAppPurchase
{
  string ProductId { get; }
  void RecordResolution(PurchaseResolutionType resolution);
}
}
