// Stand-in for Google Play Billing (Android.BillingClient.Api): there is no store here, so it answers unpaid - it connects, sells nothing and owns nothing.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace Android.BillingClient.Api
{
    public class BillingClient
    {
        /// <summary>
        /// What the account owns, by product type (SkuType.Inapp or SkuType.Subs). Empty: only a
        /// test puts a purchase here.
        /// </summary>
        public static readonly Dictionary<string, List<Purchase>> OwnedPurchases = new Dictionary<string, List<Purchase>>();

        private bool connected;

        /// <summary>
        /// The context is ignored, and Build never checks its setup, whereas the library's builder
        /// throws when no purchases-updated listener was set or pending purchases were not enabled.
        /// </summary>
        public static Builder NewBuilder(Context context) => new Builder();

        public Task<BillingResult> AcknowledgePurchaseAsync(AcknowledgePurchaseParams acknowledgeParams)
        {
            var purchase = OwnedPurchases.Values.SelectMany(list => list)
                .FirstOrDefault(owned => owned.PurchaseToken == acknowledgeParams.PurchaseToken);
            if (!connected || purchase == null)
            {
                return Task.FromResult(Result(connected ? BillingResponseCode.ItemNotOwned : BillingResponseCode.ServiceDisconnected));
            }

            purchase.IsAcknowledged = true;
            return Task.FromResult(Result(BillingResponseCode.Ok));
        }

        /// <summary>
        /// Only one-time products are consumed; a subscription answers ItemNotOwned, as it can only
        /// be acknowledged.
        /// </summary>
        public Task<ConsumeResult> ConsumeAsync(ConsumeParams consumeParams)
        {
            var code = connected ? BillingResponseCode.ItemNotOwned : BillingResponseCode.ServiceDisconnected;
            if (connected && OwnedPurchases.TryGetValue(SkuType.Inapp, out var owned)
                && owned.RemoveAll(purchase => purchase.PurchaseToken == consumeParams.PurchaseToken) > 0)
            {
                code = BillingResponseCode.Ok;
            }

            return Task.FromResult(new ConsumeResult(Result(code)));
        }

        public void EndConnection()
        {
            connected = false;
        }

        /// <summary>
        /// Nothing can be paid for here, so the purchase screen never opens.
        /// </summary>
        public BillingResult LaunchBillingFlow(Activity activity, BillingFlowParams billingFlowParams)
        {
            return Result(connected ? BillingResponseCode.BillingUnavailable : BillingResponseCode.ServiceDisconnected);
        }

        /// <summary>
        /// The store has no products on sale: an empty list.
        /// </summary>
        public void QueryProductDetails(QueryProductDetailsParams queryParams, IProductDetailsResponseListener listener)
        {
            listener.OnProductDetailsResponse(Result(connected ? BillingResponseCode.Ok : BillingResponseCode.ServiceDisconnected),
                new List<ProductDetails>());
        }

        public void QueryPurchases(QueryPurchasesParams queryParams, IPurchasesResponseListener listener)
        {
            var purchases = connected && OwnedPurchases.TryGetValue(queryParams.ProductType, out var owned)
                ? owned.ToList()
                : new List<Purchase>();
            listener.OnQueryPurchasesResponse(Result(connected ? BillingResponseCode.Ok : BillingResponseCode.ServiceDisconnected), purchases);
        }

        /// <summary>
        /// Connects and calls the listener at once, before StartConnection returns, whereas the
        /// library binds to the Play Store service and reports setup later;
        /// OnBillingServiceDisconnected is never called here.
        /// </summary>
        public void StartConnection(IBillingClientStateListener listener)
        {
            connected = true;
            listener.OnBillingSetupFinished(Result(BillingResponseCode.Ok));
        }

        private static BillingResult Result(BillingResponseCode code) => new BillingResult(code, code.ToString());

        /// <summary>
        /// The purchases listener is never called: no purchase flow opens here.
        /// </summary>
        public class Builder
        {
            public BillingClient Build() => new BillingClient();

            public Builder EnablePendingPurchases() => this;

            public Builder SetListener(IPurchasesUpdatedListener purchasesUpdatedListener) => this;
        }

        public static class SkuType
        {
            public const string Inapp = "inapp";
            public const string Subs = "subs";
        }
    }

    public enum BillingResponseCode
    {
        Ok,
        UserCanceled,
        ServiceUnavailable,
        BillingUnavailable,
        ItemUnavailable,
        DeveloperError,
        Error,
        ItemAlreadyOwned,
        ItemNotOwned,
        ServiceDisconnected,
        ServiceTimeout,
        FeatureNotSupported
    }

    public class BillingResult
    {
        public BillingResult(BillingResponseCode responseCode, string debugMessage)
        {
            ResponseCode = responseCode;
            DebugMessage = debugMessage;
        }

        public string DebugMessage { get; }

        public BillingResponseCode ResponseCode { get; }
    }

    public class ConsumeResult
    {
        public ConsumeResult(BillingResult billingResult)
        {
            BillingResult = billingResult;
        }

        public BillingResult BillingResult { get; }
    }

    public interface IBillingClientStateListener
    {
        void OnBillingServiceDisconnected();

        void OnBillingSetupFinished(BillingResult billingResult);
    }

    public interface IProductDetailsResponseListener
    {
        void OnProductDetailsResponse(BillingResult billingResult, IList<ProductDetails> productDetailsList);
    }

    public interface IPurchasesResponseListener
    {
        void OnQueryPurchasesResponse(BillingResult billingResult, IList<Purchase> purchases);
    }

    public interface IPurchasesUpdatedListener
    {
        void OnPurchasesUpdated(BillingResult billingResult, IList<Purchase> purchases);
    }
}
