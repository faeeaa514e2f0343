// Stand-in for Google Play Billing (Android.BillingClient.Api): purchases, product details and the request parameters, as the app's billing code reads them.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Android.BillingClient.Api
{
    /// <summary>
    /// A purchase as the store signs it: the JSON receipt and its signature.
    /// </summary>
    public class Purchase
    {
        public Purchase(string originalJson, string signature)
        {
            OriginalJson = originalJson;
            Signature = signature;
            var json = JObject.Parse(originalJson);
            PurchaseToken = (string)json["purchaseToken"];
            PurchaseTime = (long?)json["purchaseTime"] ?? 0;
            IsAcknowledged = (bool?)json["acknowledged"] ?? false;
        }

        /// <summary>
        /// Settable here so that AcknowledgePurchaseAsync marks the stored purchase object; in the
        /// library a Purchase reads this from its JSON and never changes, so an acknowledgement
        /// shows only in purchases queried afterwards.
        /// </summary>
        public bool IsAcknowledged { get; internal set; }

        public string OriginalJson { get; }

        public long PurchaseTime { get; }

        public string PurchaseToken { get; }

        public string Signature { get; }
    }

    /// <summary>
    /// Never handed out here, as the store lists no products; the shape the billing code reads.
    /// </summary>
    public class ProductDetails
    {
        public string Description { get; }

        public string ProductId { get; }

        public string ProductType { get; }

        public string Title { get; }

        /// <summary>
        /// Both return null whatever the product type, unlike the library, which gives one-time
        /// offer details for in-app products and the offer list for subscriptions.
        /// </summary>
        public OneTimePurchaseOfferDetails GetOneTimePurchaseOfferDetails() => null;

        public IList<SubscriptionOfferDetails> GetSubscriptionOfferDetails() => null;

        public static class RecurrenceMode
        {
            public const int FiniteRecurring = 2;
        }

        public class OneTimePurchaseOfferDetails
        {
            public string FormattedPrice { get; }

            public long PriceAmountMicros { get; }

            public string PriceCurrencyCode { get; }
        }

        public class SubscriptionOfferDetails
        {
            public string OfferToken { get; }

            public PricingPhases PricingPhases { get; }
        }

        public class PricingPhases
        {
            public IList<PricingPhase> PricingPhaseList { get; }
        }

        public class PricingPhase
        {
            public int BillingCycleCount { get; }

            public string BillingPeriod { get; }

            public string FormattedPrice { get; }

            public long PriceAmountMicros { get; }

            public string PriceCurrencyCode { get; }

            public int RecurrenceMode { get; }
        }
    }

    public class AcknowledgePurchaseParams
    {
        public string PurchaseToken { get; private set; }

        public static Builder NewBuilder() => new Builder();

        public class Builder
        {
            private readonly AcknowledgePurchaseParams built = new AcknowledgePurchaseParams();

            public AcknowledgePurchaseParams Build() => built;

            public Builder SetPurchaseToken(string purchaseToken)
            {
                built.PurchaseToken = purchaseToken;
                return this;
            }
        }
    }

    public class ConsumeParams
    {
        public string PurchaseToken { get; private set; }

        public static Builder NewBuilder() => new Builder();

        public class Builder
        {
            private readonly ConsumeParams built = new ConsumeParams();

            public ConsumeParams Build() => built;

            public Builder SetPurchaseToken(string purchaseToken)
            {
                built.PurchaseToken = purchaseToken;
                return this;
            }
        }
    }

    public class QueryPurchasesParams
    {
        public string ProductType { get; private set; }

        public static Builder NewBuilder() => new Builder();

        public class Builder
        {
            private readonly QueryPurchasesParams built = new QueryPurchasesParams();

            public QueryPurchasesParams Build() => built;

            public Builder SetProductType(string productType)
            {
                built.ProductType = productType;
                return this;
            }
        }
    }

    /// <summary>
    /// The product query and purchase flow parameters: nothing here reads what they hold.
    /// </summary>
    public class QueryProductDetailsParams
    {
        public static Builder NewBuilder() => new Builder();

        public class Builder
        {
            public QueryProductDetailsParams Build() => new QueryProductDetailsParams();

            public Builder SetProductList(IList<Product> productList) => this;
        }

        public class Product
        {
            public static Builder NewBuilder() => new Builder();

            public class Builder
            {
                public Product Build() => new Product();

                public Builder SetProductId(string productId) => this;

                public Builder SetProductType(string productType) => this;
            }
        }
    }

    public class BillingFlowParams
    {
        public static Builder NewBuilder() => new Builder();

        public class Builder
        {
            public BillingFlowParams Build() => new BillingFlowParams();

            public Builder SetProductDetailsParamsList(IList<ProductDetailsParams> productDetailsParamsList) => this;
        }

        public class ProductDetailsParams
        {
            public static Builder NewBuilder() => new Builder();

            public class Builder
            {
                public ProductDetailsParams Build() => new ProductDetailsParams();

                public Builder SetOfferToken(string offerToken) => this;

                public Builder SetProductDetails(ProductDetails productDetails) => this;
            }
        }
    }
}
