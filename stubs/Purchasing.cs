// Stand-in for Unity IAP (UnityEngine.Purchasing): a plain Google Play store in memory, no network.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public static class StoreStandIn
    {
        public static bool Paid;
        public static readonly Dictionary<string, string> Prices = new Dictionary<string, string>();
        public static readonly Dictionary<string, string> Receipts = new Dictionary<string, string>();
    }

    public enum ProductType
    {
        Consumable,
        Subscription
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }

        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }
    }

    public class ProductMetadata
    {
        internal ProductMetadata(string localizedPriceString)
        {
            this.localizedPriceString = localizedPriceString;
        }

        public string localizedPriceString { get; }
        public string localizedTitle { get; }
        public string localizedDescription { get; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition, ProductMetadata metadata, string receipt)
        {
            this.definition = definition;
            this.metadata = metadata;
            this.receipt = receipt;
        }

        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        public bool availableToPurchase => true;
        public string receipt { get; internal set; }
        public bool hasReceipt => !string.IsNullOrEmpty(receipt);
        public string transactionID { get; internal set; }
    }

    public class ProductCollection
    {
        internal ProductCollection(Product[] all)
        {
            this.all = all;
        }

        public Product[] all { get; }
        public Product WithID(string id) => Array.Find(all, p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; }
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    public static class AppleAppStore
    {
        public const string Name = "AppleAppStore";
    }

    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> byStore = new Dictionary<string, string>();

        public void Add(string id, string storeName) => byStore[storeName] = id;
        internal string For(string storeName) => byStore.TryGetValue(storeName, out string id) ? id : null;
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => byStore.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class StandardPurchasingModule
    {
        StandardPurchasingModule()
        {
        }

        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        ConfigurationBuilder()
        {
        }

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.Add(new ProductDefinition(id, storeIDs.For(GooglePlay.Name) ?? id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var controller = new StoreController(listener, builder.products);
            listener.OnInitialized(controller, controller);
        }
    }

    class StoreController : IStoreController, IExtensionProvider
    {
        static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        readonly IStoreListener listener;

        public StoreController(IStoreListener listener, List<ProductDefinition> definitions)
        {
            this.listener = listener;
            products = new ProductCollection(definitions.ConvertAll(d =>
            {
                StoreStandIn.Prices.TryGetValue(d.id, out string price);
                StoreStandIn.Receipts.TryGetValue(d.id, out string receipt);
                return new Product(d, new ProductMetadata(price), receipt);
            }).ToArray());
        }

        public ProductCollection products { get; }

        public T GetExtension<T>() => default;

        public void InitiatePurchase(Product product)
        {
            if (!StoreStandIn.Paid)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            bool subscription = product.definition.type == ProductType.Subscription;
            product.transactionID = "GPA." + Guid.NewGuid();
            string purchase = JsonSerializer.Serialize(new
            {
                orderId = product.transactionID,
                packageName = "stand.in.package",
                productId = product.definition.storeSpecificId,
                purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                purchaseState = 0,
                purchaseToken = Guid.NewGuid().ToString(),
                autoRenewing = subscription
            }, jsonOptions);
            string payload = JsonSerializer.Serialize(new { json = purchase, signature = "" }, jsonOptions);
            product.receipt = JsonSerializer.Serialize(new { Store = GooglePlay.Name, TransactionID = product.transactionID, Payload = payload }, jsonOptions);
            if (subscription)
            {
                StoreStandIn.Receipts[product.definition.id] = product.receipt;
            }
            if (listener.ProcessPurchase(new PurchaseEventArgs(product)) == PurchaseProcessingResult.Complete && !subscription)
            {
                product.receipt = null;
            }
        }
    }
}

namespace UnityEngine.Purchasing.Extension
{
    public interface IStoreCallback
    {
    }

    public interface IStore
    {
        void Initialize(IStoreCallback callback);
        void RetrieveProducts(ReadOnlyCollection<ProductDefinition> products);
        void Purchase(ProductDefinition product, string developerPayload);
        void FinishTransaction(ProductDefinition product, string transactionId);
    }
}
