using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BeldeFen
{
    /// <summary>
    /// Asks the platform's server whether a purchase's receipt is valid.
    /// </summary>
    public delegate Task<ValidationResult> ValidationDelegate(IProduct product, string signedData, string signature);

    /// <summary>
    /// Store purchases: loads products, buys one, restores a subscription; results come back
    /// through the events.
    /// </summary>
    public interface IPaymentManager : IDisposable
    {
        event Action<PaymentArgs> PurchaseCompletedEvent;
        event Action PurchaseStartedEvent;
        event Action<RestoreSubscriptionArgs> RestorePurchaseCompletedEvent;

        void BuyProduct(IProduct product, ValidationDelegate validation);
        Task<RequestProductsResult> LoadProducts(IList<string> productIds, bool isSubscriptions);
        Task<Result<bool>> RefreshReceipt();
        void RestoreSubscription(ValidationDelegate validation);
        void StopPaymentManager();
    }
}
