/*
 * Checks whether a SKU is a valid purchase, handles completed purchase results, and supplies the
 * Android public key.
 */
using UnityEngine;
namespace GoogleMobileAds.Api
{
    public interface IDefaultInAppPurchaseProcessor
    {
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
    
        bool IsValidPurchase(string sku);
    
        string AndroidPublicKey { get; }
    }
}
