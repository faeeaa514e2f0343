using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BeldeFen
{
    /// <summary>
    /// The store payment flow as the screens use it; outcomes arrive through the events.
    /// </summary>
    public interface IPaymentManager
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
