/*
 * Gives platform payment managers shared public entry points. Each one first connects to the store
 * through the abstract StartPaymentManager, then hands off to an abstract platform step, and
 * reports its outcome through an event or a return value. Buying and restoring return nothing, so
 * their results arrive only through PurchaseCompletedEvent or RestorePurchaseCompletedEvent, while
 * LoadProducts returns its result directly. ValidationFunction holds the delegate from the latest
 * buy or restore call for subclasses to use.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace BeldeFen
{
    public abstract class PaymentManagerBase : IPaymentManager
    {
        /// <summary>
        /// Each event starts with an empty handler, so raising it needs no subscriber. Dispose sets
        /// the events to null, which is why the Send methods use ?.Invoke.
        /// </summary>
        public event Action<PaymentArgs> PurchaseCompletedEvent = delegate { };
        public event Action PurchaseStartedEvent = delegate { };
        public event Action<RestoreSubscriptionArgs> RestorePurchaseCompletedEvent = delegate { };
        protected ValidationDelegate ValidationFunction { get; set; }

        public abstract Task<Result<bool>> RefreshReceipt();

        public abstract void StopPaymentManager();

        protected abstract void BuyProduct(IProduct productToBuy);

        protected abstract Task<RequestProductsResult> GetNonSubsProducts(IList<string> productIds);

        protected abstract Task<RequestProductsResult> GetSubsProducts(IList<string> productIds);

        protected abstract void OnDispose();

        protected abstract void RestoreSubscription();

        protected abstract Task<bool> StartPaymentManager();

        /// <summary>
        /// A failed connection is reported as CantConnect through PurchaseCompletedEvent, with the
        /// connection's error message. The validation delegate is stored only after the connection
        /// succeeds.
        /// </summary>
        public async void BuyProduct(IProduct product, ValidationDelegate validation)
        {
            ConnectResult connectResult = await Connect();
            if (!connectResult.IsConnected)
            {
                SendPurchaseCompletedEvent(new PaymentArgs(PaymentError.CantConnect, null, null, product?.ProductId)
                {
                    ErrorMessage = connectResult.ErrorMessage
                });
                return;
            }

            ValidationFunction = validation;
            BuyProduct(product);
        }

        /// <summary>
        /// Subclass cleanup runs before StopPaymentManager. The validation delegate and all event
        /// handlers are then dropped, so no later event reaches old subscribers.
        /// </summary>
        public void Dispose()
        {
            OnDispose();
            StopPaymentManager();

            ValidationFunction = null;
            PurchaseCompletedEvent = null;
            PurchaseStartedEvent = null;
            RestorePurchaseCompletedEvent = null;
        }

        /// <summary>
        /// A connection failure returns CantConnect without querying. isSubscriptions picks which
        /// subclass query runs, and any exception it throws becomes ProductNotAvailable with that
        /// exception's message.
        /// </summary>
        public async Task<RequestProductsResult> LoadProducts(IList<string> productIds, bool isSubscriptions)
        {
            ConnectResult connectResult = await Connect();
            if (!connectResult.IsConnected)
            {
                return new RequestProductsResult
                {
                    ErrorMessage = connectResult.ErrorMessage,
                    PaymentError = PaymentError.CantConnect
                };
            }

            try
            {
                return await (isSubscriptions ? GetSubsProducts(productIds) : GetNonSubsProducts(productIds));
            }
            catch (Exception ex)
            {
                return new RequestProductsResult
                {
                    ErrorMessage = ex.Message,
                    PaymentError = PaymentError.ProductNotAvailable
                };
            }
        }

        /// <summary>
        /// A missing validation delegate is reported before any connection attempt. An exception
        /// from the subclass RestoreSubscription is reported as an error event and also stops the
        /// payment manager.
        /// </summary>
        public async void RestoreSubscription(ValidationDelegate validation)
        {
            if (validation == null)
            {
                // We have an issue here.
                SendRestorePurchaseCompletedEvent(new RestoreSubscriptionArgs(RestoreCompletedType.Error,
                    "No Validation Method"));
                return;
            }

            ConnectResult connectResult = await Connect();
            if (!connectResult.IsConnected)
            {
                SendRestorePurchaseCompletedEvent(new RestoreSubscriptionArgs(RestoreCompletedType.Error,
                    connectResult.ErrorMessage));
                return;
            }

            ValidationFunction = validation;

            try
            {
                RestoreSubscription();
            }
            catch (Exception ex)
            {
                SendRestorePurchaseCompletedEvent(new RestoreSubscriptionArgs(RestoreCompletedType.Error,
                    ex.Message));
                StopPaymentManager();
            }
        }

        public virtual void ClearTransactions()
        {
            // do nothing as Android Versions will not have any
        }

        /// <summary>
        /// Maps three outcomes to a ConnectResult: true gives connected, false gives the fixed
        /// message Can't connect to store, and an exception gives its own message.
        /// </summary>
        protected async Task<ConnectResult> Connect()
        {
            string errorMessage;
            
            try
            {
                bool result = await StartPaymentManager();
                if (result)
                {
                    return new ConnectResult(true);
                }
                errorMessage = "Can't connect to store";
            }
            catch(Exception ex)
            {
                errorMessage = ex.Message;
            }

            return new ConnectResult(errorMessage);
        }

        protected void SendPurchaseCompletedEvent(PaymentArgs args)
            => PurchaseCompletedEvent?.Invoke(args);

        protected void SendPurchaseStartedEvent()
            => PurchaseStartedEvent?.Invoke();

        protected void SendRestorePurchaseCompletedEvent(RestoreSubscriptionArgs args)
            => RestorePurchaseCompletedEvent?.Invoke(args);
    }

    /// <summary>
    /// IsConnected is true only through the bool constructor called with true; the string
    /// constructor always means not connected.
    /// </summary>
    public class ConnectResult
    {
        public ConnectResult(bool connected)
        {
            IsConnected = connected;
        }

        public ConnectResult(string error)
        {
            IsConnected = false;
            ErrorMessage = error;
        }

        public string ErrorMessage { get; }

        public bool IsConnected { get; }
    }
}
