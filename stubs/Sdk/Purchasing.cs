// Stands in for Unity IAP (UnityEngine.Purchasing and UnityEngine.Purchasing.Security), the billing
// layer IAPPurchasingAndroid drives. No store can be reached and nothing can be paid here, so the
// store answers unpaid: Initialize answers OnInitialized with the products the builder holds (or
// OnInitializeFailed with NoProductsAvailable when it holds none) after a while; every purchase is
// answered after a while with OnPurchaseFailed (PaymentDeclined), never with ProcessPurchase; the
// receipt validator holds no key and
// refuses every receipt with IAPSecurityException.
using System;
using System.Collections.Generic;
using SdkStandIns;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable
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
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public sealed class ProductDefinition
    {
        public string id { get; private set; }
        public ProductType type { get; private set; }

        internal ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }
    }

    public sealed class Product
    {
        public ProductDefinition definition { get; private set; }

        /// <summary>Null: an unpaid product has no receipt.</summary>
        public string receipt { get; private set; }

        internal Product(ProductDefinition definition, string receipt)
        {
            this.definition = definition;
            this.receipt = receipt;
        }
    }

    public sealed class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RegisterPurchaseDeferredListener(Action<Product> callback);
    }

    public sealed class StandardPurchasingModule
    {
        static StandardPurchasingModule instance;

        StandardPurchasingModule() { }

        public static StandardPurchasingModule Instance()
        {
            if (instance == null)
                instance = new StandardPurchasingModule();
            return instance;
        }
    }

    public sealed class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        ConfigurationBuilder() { }

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            if (!products.Exists(p => p.id == id))
                products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var products = new List<ProductDefinition>(builder.products);
            Debug.Log("[IAP stand-in] initializing the store with " + products.Count + " products");
            SdkRunner.After(SdkRunner.LoadDelay, () =>
            {
                if (products.Count == 0)
                {
                    Debug.Log("[IAP stand-in] initialization failed: no products");
                    listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                    return;
                }
                var store = new UnpaidStore(listener, products);
                Debug.Log("[IAP stand-in] store initialized");
                listener.OnInitialized(store, store);
            });
        }
    }

    /// <summary>The store: it knows the products, and no purchase can be paid.</summary>
    internal sealed class UnpaidStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        readonly IStoreListener listener;
        readonly List<ProductDefinition> products;

        public UnpaidStore(IStoreListener listener, List<ProductDefinition> products)
        {
            this.listener = listener;
            this.products = products;
        }

        public void InitiatePurchase(string productId)
        {
            var definition = products.Find(p => p.id == productId) ?? new ProductDefinition(productId, ProductType.Consumable);
            var reason = PurchaseFailureReason.PaymentDeclined;
            Debug.Log("[IAP stand-in] purchase of " + productId + ": no payment can be made here");
            var product = new Product(definition, null);
            SdkRunner.After(SdkRunner.ReplyDelay, () =>
            {
                Debug.Log("[IAP stand-in] purchase of " + productId + " failed: " + reason);
                listener.OnPurchaseFailed(product, reason);
            });
        }

        public T GetExtension<T>()
        {
            return this is T ? (T)(object)this : default(T);
        }

        /// No purchase is ever deferred here, so the listener is never called.
        public void RegisterPurchaseDeferredListener(Action<Product> callback)
        {
        }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message) { }
    }

    public sealed class CrossPlatformValidator
    {
        readonly string appId;

        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appId)
        {
            this.appId = appId;
        }

        /// <summary>
        /// Refuses every receipt: there is no key here to check a receipt's signature against.
        /// </summary>
        public void Validate(string receipt)
        {
            throw new IAPSecurityException("receipt for " + appId + " cannot be verified: the validator holds no key");
        }
    }

    /// <summary>The generated holder of the Google Play public key: there is none.</summary>
    public static class GooglePlayTangle
    {
        public static byte[] Data() { return new byte[0]; }
    }

    /// <summary>The generated holder of the Apple root certificate: there is none.</summary>
    public static class AppleTangle
    {
        public static byte[] Data() { return new byte[0]; }
    }
}
