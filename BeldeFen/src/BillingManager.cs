/*
 * Wraps the Android Play Billing client behind Task-returning methods. Each request stores a fresh
 * TaskCompletionSource in a field and starts the asynchronous client call with this object as
 * listener; the matching callback later completes that source with a result or a BillingException.
 * Connect must run first because it builds the billingClient every other call uses, and Disconnect
 * or Dispose clears it. GetProducts also caches the raw ProductDetails that Purchase later looks
 * up by id, so products must be loaded before they can be bought.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.BillingClient.Api;
using Cyrodor.UI.Android.API.Service;

namespace BeldeFen
{
    /// <summary>
    /// Implements the client listener interfaces itself, so one instance receives connection,
    /// product, purchase-update and purchase-query callbacks. It derives from Java.Lang.Object so
    /// it can be handed to the Java client as a listener.
    /// </summary>
    public class BillingManager : Java.Lang.Object,
        IBillingClientStateListener, IProductDetailsResponseListener, IPurchasesUpdatedListener, IPurchasesResponseListener
    {
        private readonly IActivityService activityService;
        /// <summary>
        /// Accumulates ProductDetails from every product query until Disconnect clears it; Purchase
        /// searches it by product id and takes the first match.
        /// </summary>
        private List<ProductDetails> currentProductDetails = new List<ProductDetails>();
        private BillingClient billingClient;
        /// <summary>
        /// There is one pending source per request kind, and starting a new request of the same
        /// kind replaces the field, so a callback completes only the latest request's task.
        /// tcsLastPurchase serves GetLastPurchase, and tcsPurchase serves Purchase.
        /// </summary>
        private TaskCompletionSource<bool> tcsConnect;
        private TaskCompletionSource<Android.BillingClient.Api.Purchase> tcsLastPurchase;
        private TaskCompletionSource<RequestProductsResult> tcsProducts;
        private TaskCompletionSource<Android.BillingClient.Api.Purchase> tcsPurchase;

        public BillingManager(IActivityService activityService)
        {
            this.activityService = activityService ?? throw new ArgumentNullException(nameof(activityService));
        }

        /// <summary>
        /// Needs the billingClient built by Connect; the purchase is identified to the store only
        /// by its token.
        /// </summary>
        public Task<BillingResult> AcknowledgePurchase(Android.BillingClient.Api.Purchase purchase)
        {
            var acknowledgePurchaseParamsBuilder = AcknowledgePurchaseParams.NewBuilder();
            acknowledgePurchaseParamsBuilder.SetPurchaseToken(purchase.PurchaseToken);
            return billingClient.AcknowledgePurchaseAsync(acknowledgePurchaseParamsBuilder.Build());
        }

        public Task<ConsumeResult> ConsumePurchase(Android.BillingClient.Api.Purchase purchase)
        {
            var consumeParamsBuilder = ConsumeParams.NewBuilder();
            consumeParamsBuilder.SetPurchaseToken(purchase.PurchaseToken);
            return billingClient.ConsumeAsync(consumeParamsBuilder.Build());
        }

        /// <summary>
        /// Builds a new client on every call and registers this object for purchase updates before
        /// Build. The returned task completes in OnBillingSetupFinished.
        /// </summary>
        public Task<bool> Connect()
        {
            var tcsConnect = new TaskCompletionSource<bool>();
            this.tcsConnect = tcsConnect;
            billingClient = BillingClient.NewBuilder(activityService.Activity)
                .EnablePendingPurchases()
                .SetListener(this)
                .Build();
            
            billingClient.StartConnection(this);
            return tcsConnect.Task;
        }

        /// <summary>
        /// Can be called repeatedly: the client is ended only when present. Clearing the cache
        /// means Purchase finds nothing until products are loaded again.
        /// </summary>
        public bool Disconnect()
        {
            if (billingClient != null)
            {
                billingClient.EndConnection();
                billingClient = null;
            }
            currentProductDetails.Clear();

            return true;
        }

        /// <summary>
        /// Queries owned purchases of the given product type. OnQueryPurchasesResponse resolves the
        /// task to the newest one, or to null when none are owned.
        /// </summary>
        public Task<Android.BillingClient.Api.Purchase> GetLastPurchase(string itemType)
        {
            var tcsPurchase = new TaskCompletionSource<Android.BillingClient.Api.Purchase>();
            tcsLastPurchase = tcsPurchase;
            var queryPurchasesParam = QueryPurchasesParams.NewBuilder().SetProductType(itemType).Build();
            billingClient.QueryPurchases(queryPurchasesParam, this);

            return tcsPurchase.Task;
        }

        /// <summary>
        /// Builds one query entry per id, all with the same itemType, and sends them in a single
        /// request; OnProductDetailsResponse completes the task.
        /// </summary>
        public Task<RequestProductsResult> GetProducts(IList<string> productIds, string itemType)
        {
            var tcsProducts = new TaskCompletionSource<RequestProductsResult>();
            this.tcsProducts = tcsProducts;
            var productList = productIds.Select(productId => QueryProductDetailsParams.Product.NewBuilder().SetProductId(productId).SetProductType(itemType).Build()).ToList();
            var queryProductDetailsParams = QueryProductDetailsParams.NewBuilder().SetProductList(productList).Build();
            billingClient.QueryProductDetails(queryProductDetailsParams, this);

            return tcsProducts.Task;
        }

        /// <summary>
        /// Nothing happens on disconnect: pending tasks are left as they are, and a new connection
        /// only comes from calling Connect again.
        /// </summary>
        public void OnBillingServiceDisconnected()
        {
        }

        /// <summary>
        /// Ok completes the connect task with true. Any other code goes through
        /// BillingException.GetErrorCode, which never returns null for a non-Ok code, so the task
        /// faults with that exception.
        /// </summary>
        public void OnBillingSetupFinished(BillingResult billingResult)
        {
            try
            {
                if (billingResult.ResponseCode == BillingResponseCode.Ok)
                {
                    tcsConnect?.TrySetResult(true);
                }
                else
                {
                    var exception = BillingException.GetErrorCode(billingResult.ResponseCode);
                    tcsConnect?.TrySetException(exception);
                }
            }
            catch (Exception e)
            {
                tcsConnect?.TrySetException(e);
            }
        }



        /// <summary>
        /// Receives the outcome of the billing flow started by Purchase. On success tcsPurchase
        /// resolves to the newest purchase in the list, or to null if the list is null or empty. A
        /// UserCanceled code, for example, faults the task with PaymentCanceled.
        /// </summary>
        public void OnPurchasesUpdated(BillingResult billingResult, IList<Android.BillingClient.Api.Purchase> purchases)
        {
            try
            {
                var exception = BillingException.GetErrorCode(billingResult.ResponseCode);

                if (exception != null)
                {
                    tcsPurchase?.TrySetException(exception);
                }
                else
                {
                    tcsPurchase?.TrySetResult(GetLastPurchase(purchases));
                }
            }
            catch (Exception e)
            {
                tcsPurchase?.TrySetException(e);
            }
        }

        /// <summary>
        /// Follows the same pattern as OnPurchasesUpdated, but completes the task returned by
        /// GetLastPurchase.
        /// </summary>
        public void OnQueryPurchasesResponse(BillingResult billingResult, IList<Android.BillingClient.Api.Purchase> purchases)
        {
            try
            {
                var exception = BillingException.GetErrorCode(billingResult.ResponseCode);

                if (exception != null)
                {
                    tcsLastPurchase?.TrySetException(exception);
                }
                else
                {
                    tcsLastPurchase?.TrySetResult(GetLastPurchase(purchases));
                }
            }
            catch (Exception e)
            {
                tcsLastPurchase?.TrySetException(e);
            }
        }
        
        public void OnProductDetailsResponse(BillingResult billingResult, IList<ProductDetails> productDetailsList)
        {
            try
            {
                var list = new List<IProduct>();
                // Details are cached before the response code is checked and are added again on
                // every query, so an id can appear more than once after repeated loads; Purchase
                // uses the first match.
                currentProductDetails.AddRange(productDetailsList);

                // Products are built only for an Ok response with a non-empty list. Otherwise list
                // stays empty, and the empty-list branch below decides the result.
                if ((int) billingResult.ResponseCode == (int) BillingResponseCode.Ok && productDetailsList.Count > 0)
                {
                    foreach (var productDetails in productDetailsList)
                    {
                        var description = productDetails.Description;
                        var title = productDetails.Title;
                        var productId = productDetails.ProductId;
                        var type = productDetails.ProductType;
                        var offerDetails = productDetails.GetOneTimePurchaseOfferDetails();
                        // A one-time product takes its price from its single one-time offer. It
                        // has no introductory pricing, so those fields get zero or empty values.
                        if (offerDetails != null)
                        {
                            list.Add(new Product
                            {
                                Description = description,
                                CurrencyCode = offerDetails.PriceCurrencyCode,
                                IntroductoryPriceMicros = 0,
                                PriceMicros = offerDetails.PriceAmountMicros,
                                ProductId = productId,
                                Title = title,
                                Price = offerDetails.FormattedPrice,
                                PurchaseType = type,
                                IntroductoryPrice = "",
                                IntroductoryPriceCycles = 0,
                                FreeTrialPeriod = ""
                            });
                        }

                        // A product with both a one-time offer and subscription offers produces
                        // two entries with the same id. Only the first subscription offer is read.
                        var subscriptionOffers = productDetails.GetSubscriptionOfferDetails();

                        if (subscriptionOffers != null && subscriptionOffers.Count > 0)
                        {
                            var item = subscriptionOffers.First();

                            var addPrice = "";
                            long addPriceMicros = 0;
                            var currencyCode = "";
                            var freeTrialPeriod = "";

                            var introductoryPrice = "";
                            long introductoryPriceMicros = 0;
                            var introductoryPriceCycles = 0;

                            // Each phase is sorted by recurrence. A finite phase priced at zero is
                            // the free trial, a finite paid phase is the introductory price, and
                            // any other phase sets the regular price and currency; a later phase
                            // of the same kind overwrites an earlier one. Example: phases of 0
                            // micros for P1W, 990000 micros for 3 cycles, then 4990000 micros
                            // repeating give FreeTrialPeriod P1W, IntroductoryPriceMicros 990000
                            // with 3 cycles, and PriceMicros 4990000.
                            if (item?.PricingPhases?.PricingPhaseList is { } list1)
                            {
                                foreach (var phases in list1)
                                {
                                    if (phases.RecurrenceMode == ProductDetails.RecurrenceMode.FiniteRecurring)
                                    {
                                        if (phases.PriceAmountMicros == 0)
                                        {
                                            freeTrialPeriod = phases.BillingPeriod;
                                        }
                                        else
                                        {
                                            introductoryPrice = phases.FormattedPrice;
                                            introductoryPriceMicros = phases.PriceAmountMicros;
                                            introductoryPriceCycles = phases.BillingCycleCount;
                                        }
                                    }
                                    else
                                    {
                                        addPrice = phases.FormattedPrice;
                                        addPriceMicros = phases.PriceAmountMicros;
                                        currencyCode = phases.PriceCurrencyCode;
                                    }
                                }
                            }

                            list.Add(new Product
                            {
                                Description = description,
                                CurrencyCode = currencyCode,
                                IntroductoryPriceMicros = introductoryPriceMicros,
                                PriceMicros = addPriceMicros,
                                ProductId = productId,
                                Title = title,
                                Price = addPrice,
                                PurchaseType = type,
                                IntroductoryPrice = introductoryPrice,
                                IntroductoryPriceCycles = introductoryPriceCycles,
                                FreeTrialPeriod = freeTrialPeriod
                            });
                        }
                    }
                }

                // An empty list completes the task here with ProductNotAvailable and a null
                // ProductList. The TrySet calls below then find the task already completed and
                // have no effect, so this result holds even when the response code is an error.
                if (list.Count == 0)
                {
                    tcsProducts?.TrySetResult(new RequestProductsResult
                    {
                        ProductList = null,
                        PaymentError = PaymentError.ProductNotAvailable
                    });
                }

                // When products were found, an error code faults the task and Ok delivers the
                // built list.
                var exception = BillingException.GetErrorCode(billingResult.ResponseCode);
                if (exception != null)
                {
                    tcsProducts?.TrySetException(exception);
                }
                else
                {
                    tcsProducts?.TrySetResult(new RequestProductsResult {ProductList = list});
                }
            }
            catch (Exception e)
            {
                tcsProducts?.TrySetException(e);
            }
        }

        /// <summary>
        /// Launches the Play purchase screen for a product loaded earlier through GetProducts, and
        /// the returned task resolves in OnPurchasesUpdated. If the product is not cached, or the
        /// flow does not launch with Ok, a task already completed with null is returned instead; in
        /// the launch case the new tcsPurchase stays stored, but its task is not returned.
        /// </summary>
        public Task<Android.BillingClient.Api.Purchase> Purchase(string productId)
        {
            var currentProduct = currentProductDetails.FirstOrDefault(details => details.ProductId == productId);
            if (currentProduct != null)
            {
                var tcsPurchase = new TaskCompletionSource<Android.BillingClient.Api.Purchase>();
                this.tcsPurchase = tcsPurchase;
                // A subscription needs an offer token, taken from its first subscription offer. A
                // one-time product has none and gets an empty token.
                var offerToken = currentProduct.GetSubscriptionOfferDetails()?.FirstOrDefault()?.OfferToken ?? "";

                var productDetailsParams = new List<BillingFlowParams.ProductDetailsParams>
                {
                    BillingFlowParams.ProductDetailsParams.NewBuilder()
                        .SetProductDetails(currentProduct)
                        .SetOfferToken(offerToken)
                        .Build()
                };
                var billingFlowParams = BillingFlowParams.NewBuilder().SetProductDetailsParamsList(productDetailsParams).Build();
                var responseCode = billingClient.LaunchBillingFlow(activityService.Activity, billingFlowParams);
                if (responseCode.ResponseCode == BillingResponseCode.Ok)
                {
                    return tcsPurchase.Task;
                }
            }

            return Task.FromResult<Android.BillingClient.Api.Purchase>(null);
        }

        /// <summary>
        /// Disconnect runs after the base dispose, ending the client connection and clearing the
        /// product cache.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            Disconnect();
        }

        /// <summary>
        /// Picks the purchase with the largest PurchaseTime. Null or empty input gives null rather
        /// than an exception.
        /// </summary>
        private Android.BillingClient.Api.Purchase GetLastPurchase(IList<Android.BillingClient.Api.Purchase> purchases)
        {
            return purchases != null && purchases.Count != 0 ? purchases.OrderByDescending(p => p.PurchaseTime).First() : null;
        }
    }
}
