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

        public bool IsAcknowledged { get; internal set; }

        public string OriginalJson { get; }

        public long PurchaseTime { get; }

        public string PurchaseToken { get; }

        public string Signature { get; }
    }

    public class ProductDetails
    {
        public string Description { get; set; }

        public OneTimePurchaseOfferDetails OneTimePurchaseOffer { get; set; }

        public string ProductId { get; set; }

        public string ProductType { get; set; }

        public IList<SubscriptionOfferDetails> SubscriptionOffers { get; set; }

        public string Title { get; set; }

        public OneTimePurchaseOfferDetails GetOneTimePurchaseOfferDetails() => OneTimePurchaseOffer;

        public IList<SubscriptionOfferDetails> GetSubscriptionOfferDetails() => SubscriptionOffers;

        public static class RecurrenceMode
        {
            public const int FiniteRecurring = 2;
        }

        public class OneTimePurchaseOfferDetails
        {
            public string FormattedPrice { get; set; }

            public long PriceAmountMicros { get; set; }

            public string PriceCurrencyCode { get; set; }
        }

        public class SubscriptionOfferDetails
        {
            public string OfferToken { get; set; }

            public PricingPhases PricingPhases { get; set; }
        }

        public class PricingPhases
        {
            public IList<PricingPhase> PricingPhaseList { get; set; }
        }

        public class PricingPhase
        {
            public int BillingCycleCount { get; set; }

            public string BillingPeriod { get; set; }

            public string FormattedPrice { get; set; }

            public long PriceAmountMicros { get; set; }

            public string PriceCurrencyCode { get; set; }

            public int RecurrenceMode { get; set; }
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

    public class QueryProductDetailsParams
    {
        public IList<Product> ProductList { get; private set; }

        public static Builder NewBuilder() => new Builder();

        public class Builder
        {
            private readonly QueryProductDetailsParams built = new QueryProductDetailsParams();

            public QueryProductDetailsParams Build() => built;

            public Builder SetProductList(IList<Product> productList)
            {
                built.ProductList = productList;
                return this;
            }
        }

        public class Product
        {
            public string ProductId { get; private set; }

            public string ProductType { get; private set; }

            public static Builder NewBuilder() => new Builder();

            public class Builder
            {
                private readonly Product built = new Product();

                public Product Build() => built;

                public Builder SetProductId(string productId)
                {
                    built.ProductId = productId;
                    return this;
                }

                public Builder SetProductType(string productType)
                {
                    built.ProductType = productType;
                    return this;
                }
            }
        }
    }

    public class BillingFlowParams
    {
        public IList<ProductDetailsParams> ProductDetailsParamsList { get; private set; }

        public static Builder NewBuilder() => new Builder();

        public class Builder
        {
            private readonly BillingFlowParams built = new BillingFlowParams();

            public BillingFlowParams Build() => built;

            public Builder SetProductDetailsParamsList(IList<ProductDetailsParams> productDetailsParamsList)
            {
                built.ProductDetailsParamsList = productDetailsParamsList;
                return this;
            }
        }

        public class ProductDetailsParams
        {
            public string OfferToken { get; private set; }

            public ProductDetails ProductDetails { get; private set; }

            public static Builder NewBuilder() => new Builder();

            public class Builder
            {
                private readonly ProductDetailsParams built = new ProductDetailsParams();

                public ProductDetailsParams Build() => built;

                public Builder SetOfferToken(string offerToken)
                {
                    built.OfferToken = offerToken;
                    return this;
                }

                public Builder SetProductDetails(ProductDetails productDetails)
                {
                    built.ProductDetails = productDetails;
                    return this;
                }
            }
        }
    }
}
