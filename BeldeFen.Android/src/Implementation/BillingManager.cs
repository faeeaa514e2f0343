/*
 * Adapts the callback-based Android billing client to tasks. Each public request stores a
 * TaskCompletionSource in a field and calls the client with this object as listener, and the
 * matching callback completes that source. Connect must run first since it builds the client, and
 * Disconnect drops the client along with the cached SKU details. GetProducts fills that cache, and
 * Purchase can only launch a flow for a product found in it. Only one request of each kind can be
 * awaited at a time, because a new call replaces the stored source.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.BillingClient.Api;
using Java.Lang;
using BeldeFen.Android.API;
using BeldeFen.Core;
using Cyrodor.UI.Android.API.Service;
using Exception = System.Exception;
using String = System.String;
using System.Linq;

namespace BeldeFen.Android.Implementation
{
    public class BillingManager : Java.Lang.Object, IBillingClientStateListener, ISkuDetailsResponseListener,
        IPurchasesUpdatedListener, IPurchasesResponseListener
    {
        private readonly IActivityService activityService;
        private global::Android.BillingClient.Api.BillingClient billingClient;

        /// <summary>
        /// Accumulates the SKU details from every GetProducts response until Disconnect; Purchase
        /// looks products up here by SKU.
        /// </summary>
        private List<SkuDetails> currentSkuDetails = new List<SkuDetails>();
        private TaskCompletionSource<bool> tcsConnect;
        private TaskCompletionSource<Purchase> tcsLastPurchase;
        private TaskCompletionSource<RequestProductsResult> tcsProducts;
        private TaskCompletionSource<Purchase> tcsPurchase;

        public BillingManager(IActivityService activityService)
        {
            this.activityService = activityService ?? throw new ArgumentNullException(nameof(activityService));
        }

        /// <summary>
        /// Acknowledges by purchase token. The returned BillingResult is checked by the caller, not
        /// here.
        /// </summary>
        public Task<BillingResult> AcknowledgePurchase(Purchase purchase)
        {
            var p = AcknowledgePurchaseParams.NewBuilder();
            p.SetPurchaseToken(purchase.PurchaseToken);
            return billingClient.AcknowledgePurchaseAsync(p.Build());
        }

        public Task<bool> Connect()
        {
            var tcs = new TaskCompletionSource<bool>();
            tcsConnect = tcs;
            // Each Connect builds a new client with pending purchases enabled and this object as
            // purchases-updated listener, which routes purchase results to OnPurchasesUpdated.
            billingClient = global::Android.BillingClient.Api.BillingClient.NewBuilder(activityService.Activity)
                .EnablePendingPurchases().SetListener(this).Build();
            billingClient.StartConnection(this);
            return tcs.Task;
        }

        /// <summary>
        /// Works when there is no client; it still clears the SKU cache and returns true.
        /// </summary>
        public bool Disconnect()
        {
            if (billingClient != null)
            {
                billingClient.EndConnection();
                billingClient = null;
            }

            currentSkuDetails.Clear();
            return true;
        }

        public Task<Purchase> GetLastPurchase(string itemType)
        {
            var tcs = new TaskCompletionSource<Purchase>();
            tcsLastPurchase = tcs;
            billingClient.QueryPurchasesAsync(itemType, this);
            return tcs.Task;
        }

        public Task<RequestProductsResult> GetProducts(IList<string> productIds, string itemType)
        {
            var tcs = new TaskCompletionSource<RequestProductsResult>();
            tcsProducts = tcs;
            var p = SkuDetailsParams.NewBuilder().SetSkusList(productIds).SetType(itemType);
            billingClient.QuerySkuDetails(p.Build(), this);
            return tcs.Task;
        }

        /// <summary>
        /// A dropped connection does not fault any pending task here.
        /// </summary>
        public void OnBillingServiceDisconnected()
        {
        }

        /// <summary>
        /// Completes the connect task with true on Ok and otherwise faults it with the mapped
        /// BillingException; for example, BillingUnavailable becomes PurchaseFailed.
        /// </summary>
        public void OnBillingSetupFinished(BillingResult billingResult)
        {
            try
            {
                if (billingResult.ResponseCode == BillingResponseCode.Ok)
                {
                    tcsConnect?.TrySetResult(true);
                    return;
                }

                var ex = BillingException.GetErrorCode(billingResult.ResponseCode);
                tcsConnect?.TrySetException(ex);
            }
            catch (Exception e)
            {
                tcsConnect?.TrySetException(e);
            }
        }

        /// <summary>
        /// Receives the result of a flow started by Purchase. An error code faults the task;
        /// otherwise the task completes with the newest purchase, or with null if the list is
        /// empty.
        /// </summary>
        public void OnPurchasesUpdated(BillingResult billingResult, IList<Purchase> purchases)
        {
            try
            {
                var ex = BillingException.GetErrorCode(billingResult.ResponseCode);
                if (ex != null)
                {
                    tcsPurchase?.TrySetException(ex);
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
        /// Uses the same mapping as OnPurchasesUpdated but completes the GetLastPurchase task.
        /// </summary>
        public void OnQueryPurchasesResponse(BillingResult billingResult, IList<Purchase> purchases)
        {
            try
            {
                var ex = BillingException.GetErrorCode(billingResult.ResponseCode);
                if (ex != null)
                {
                    tcsLastPurchase?.TrySetException(ex);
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

        public void OnSkuDetailsResponse(BillingResult billingResult, IList<SkuDetails> skuDetails)
        {
            try
            {
                var products = new List<IProduct>();
                // Details are added to the cache before the response code is checked.
                currentSkuDetails.AddRange(skuDetails);
                if (billingResult.ResponseCode == BillingResponseCode.Ok && skuDetails.Count > 0)
                {
                    // FreeTrialPeriod comes last in the initializer, so a non-empty trial period
                    // replaces the introductory price values copied just above.
                    products.AddRange(skuDetails.Select(product => new Product
                    {
                        Description = product.Description,
                        CurrencyCode = product.PriceCurrencyCode,
                        IntroductoryPriceMicros = product.IntroductoryPriceAmountMicros,
                        PriceMicros = product.PriceAmountMicros,
                        ProductId = product.Sku,
                        Title = product.Title,
                        Price = product.Price,
                        PurchaseType = product.Type,
                        IntroductoryPrice = product.IntroductoryPrice,
                        IntroductoryPriceCycles = product.IntroductoryPriceCycles,
                        FreeTrialPeriod = product.FreeTrialPeriod
                    }));
                }

                // TrySetResult completes the task only once. When no products were built, this
                // result is what the caller sees and the later TrySet calls have no effect.
                if (products.Count == 0)
                {
                    tcsProducts?.TrySetResult(new RequestProductsResult
                    {
                        ProductList = null,
                        PaymentError = PaymentError.UnavailableForPurchase
                    });
                }
                
                var ex = BillingException.GetErrorCode(billingResult.ResponseCode);
                if (ex != null)
                {
                    tcsProducts?.TrySetException(ex);
                }
                else
                {
                    tcsProducts?.TrySetResult(new RequestProductsResult {ProductList = products});
                }
            }
            catch (Exception e)
            {
                tcsProducts?.TrySetException(e);
            }
        }

        /// <summary>
        /// Returns a completed null task when the SKU is not cached or the flow fails to launch;
        /// otherwise the task waits for OnPurchasesUpdated.
        /// </summary>
        public Task<Purchase> Purchase(string productId)
        {
            var skuDetails = currentSkuDetails.FirstOrDefault(details => details.Sku == productId);
            if (skuDetails != null)
            {
                var tcs = new TaskCompletionSource<Purchase>();
                tcsPurchase = tcs;
                var billingFlowParams = BillingFlowParams.NewBuilder().SetSkuDetails(skuDetails).Build();
                var result = billingClient.LaunchBillingFlow(activityService.Activity, billingFlowParams);
                if (result.ResponseCode == BillingResponseCode.Ok)
                {
                    return tcs.Task;
                }
            }

            return Task.FromResult<Purchase>(null);
        }

        /// <summary>
        /// Ends the billing connection whenever the object is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            Disconnect();
        }

        /// <summary>
        /// Picks the purchase with the largest PurchaseTime. Because the sort is stable, the
        /// earliest-listed purchase wins when several share the same time.
        /// </summary>
        private Purchase GetLastPurchase(IList<Purchase> purchases)
        {
            if (purchases == null || purchases.Count == 0)
            {
                return null;
            }

            return purchases.OrderByDescending(p => p.PurchaseTime).First();
        }
    }
}
