// Stand-in for Unity IAP (UnityEngine.Purchasing). There is no store here: initialising gives a store
// whose purchases answer unpaid.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum PurchaseProcessingResult { Complete, Pending }

    public class Product
    {
        internal Product(string id) { definitionId = id; }
        internal string definitionId;
        public string receipt { get; internal set; }
    }
    public class ProductCollection
    {
        /// <summary>
        /// Any id gives a product here, even one that was never configured; Unity IAP gives null
        /// for an unknown id.
        /// </summary>
        public Product WithID(string id) { return new Product(id); }
    }
    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }
    public interface IExtensionProvider { }
    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }
    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }
    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }
    public class ConfigurationBuilder
    {
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
    }
    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // OnInitialized runs at once, inside Initialize; Unity IAP calls it later, once the
            // store has answered.
            listener.OnInitialized(new Store(listener), new Extensions());
        }
        sealed class Extensions : IExtensionProvider { }
        sealed class Store : IStoreController
        {
            readonly IStoreListener m_Listener;
            internal Store(IStoreListener listener) { m_Listener = listener; }
            public ProductCollection products { get; } = new ProductCollection();
            public void InitiatePurchase(Product product)
            {
                System.Console.WriteLine("[store] purchase of " + product.definitionId + ": not paid");
                m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
