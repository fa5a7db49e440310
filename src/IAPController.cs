/*
 * Sells the pechanium packs for real money through Unity IAP. Awake registers every pack of
 * IAPItemCollection with the store, and the store then calls OnInitialized. Only after that does
 * BuyProduct start a purchase; before it, BuyProduct shows a toast instead. A finished purchase
 * comes back through ProcessPurchase, which matches the product id to its pack, credits the
 * inventory and VIP, shows a congratulation and saves.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Real-money purchases of the pechanium packs through the store.
/// </summary>
public class IAPController : MonoBehaviour, IStoreListener
{
    public static IAPController instance;
    public IAPItemCollection iapItemCollection;

    private IStoreController storeController;
    private IExtensionProvider storeExtensions;

    void Awake()
    {
        // Other code reaches the store through this static instance, as IAPItemRow does to buy a
        // pack.
        instance = this;
        iapItemCollection = new IAPItemCollection();
        InitializePurchasing();
    }

    /// <summary>
    /// Registers every pack's store id as a consumable product.
    /// </summary>
    void InitializePurchasing()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (IAPItem item in iapItemCollection.PechanimumIAPPacks)
        {
            builder.AddProduct(item.IapKey, ProductType.Consumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    bool IsInitialized()
    {
        // Both are set together in OnInitialized; if initialization fails they stay null, and
        // every purchase attempt stops at the toast.
        return storeController != null && storeExtensions != null;
    }

    public void BuyProduct(IAPItem item)
    {
        if (!IsInitialized())
        {
            ToastMessageScript.toast.showToastOnUiThread("Store not available. Please try again later.");
            return;
        }
        storeController.InitiatePurchase(storeController.products.WithID(item.IapKey));
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
        storeExtensions = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("IAP initialization failed: " + error);
    }

    /// <summary>
    /// A paid pack adds its pechanium and counts towards VIP, then the game is saved.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        IAPItem item = iapItemCollection.PechanimumIAPPacks.Find(pack => pack.IapKey == e.purchasedProduct.definition.id);
        GameController controller = GameController.Controller();
        controller.GetPlayerInventory().TotalPechanium += item.Quantity;
        controller.DataManager.VipController.PechniumPurchased(item.Quantity);
        AudioController.GetAudioController().PlayCommonSound(CommonSounds.Purchase);

        ConfirmData confirmData = new ConfirmData();
        confirmData.dataSprite = SpriteManager.spriteManager.Pechanium;
        confirmData.itemName = "+" + item.Quantity + " Pechanium";
        NoResourceNotifier.instance.ShowCongratsPopUp(confirmData);

        // The HUD is refreshed only where one exists in the current scene.
        if (NewHud.GetHud() != null)
        {
            NewHud.GetHud().UpdateInventoryPanel();
        }
        // The grant is saved before Complete is returned; Complete tells the store the consumable
        // has been delivered, so it is not passed to ProcessPurchase again.
        controller.DataManager.SaveData();
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("IAP purchase failed: " + reason);
        ToastMessageScript.toast.showToastOnUiThread("Payment failed. Please try again.");
    }
}
