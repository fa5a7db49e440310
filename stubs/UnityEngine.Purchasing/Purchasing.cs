// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service that can't be had here: the
// store starts and lists the products it is given, but nobody pays, so every purchase answers that
// the payment was declined. Only a test's own call to StoreStandIn.ApproveNextPurchase makes the
// next purchase answer paid.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { ProductUnavailable, PaymentDeclined }
    public enum InitializationFailureReason { }

    public class ProductDefinition
    {
        public readonly string id;
        public readonly ProductType type;
        public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
    }

    public class Product
    {
        public readonly ProductDefinition definition;
        internal Product(ProductDefinition definition) { this.definition = definition; }
    }

    public class ProductCollection
    {
        readonly List<Product> all;
        internal ProductCollection(IEnumerable<Product> products) { all = products.ToList(); }
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public readonly Product purchasedProduct;
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
    }

    public interface IPurchasingModule { }
    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
        public static StandardPurchasingModule Instance() => instance;
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            definitions.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>The store starts at once with the builder's products.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            listener.OnInitialized(new StoreStandIn(listener, builder.definitions), new StoreStandIn.Extensions());
        }
    }

    /// <summary>The store: every purchase is declined unless a test approved the next one.</summary>
    public class StoreStandIn : IStoreController
    {
        internal class Extensions : IExtensionProvider { }

        static bool approveNext;
        readonly IStoreListener listener;

        /// <summary>For a test: the next purchase, and only that one, answers paid.</summary>
        public static void ApproveNextPurchase() => approveNext = true;

        internal StoreStandIn(IStoreListener listener, IEnumerable<ProductDefinition> definitions)
        {
            this.listener = listener;
            products = new ProductCollection(definitions.Select(d => new Product(d)));
        }

        public ProductCollection products { get; }

        public void InitiatePurchase(Product product)
        {
            if (product == null)
            {
                listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable);
                return;
            }
            bool paid = approveNext;
            approveNext = false;
            if (paid)
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            else
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }
    }
}
