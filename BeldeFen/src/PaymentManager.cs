/*
 * Adapts a BillingManager for Google Play Billing to the PaymentManagerBase hooks for listing,
 * buying, restoring and finishing store purchases. A purchase runs from BuyProduct through
 * BuyProductAsync to the store, then through ValidatePurchaseWithServer to ValidationFunction, and
 * is then consumed or acknowledged. Each outcome is reported through SendPurchaseCompletedEvent
 * with a PaymentError. A restore checks the last in-app purchase, then the last subscription, and
 * reports through SendRestorePurchaseCompletedEvent. The private helpers return null on success
 * and an error message otherwise, and log under the "payment" category.
 */
using Android.BillingClient.Api;
using Cyrodor.UI.Core.API.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BeldeFen
{
    public class PaymentManager : PaymentManagerBase
    {
        /// <summary>
        /// The single billing connection that every store call goes through; StartPaymentManager
        /// connects it and StopPaymentManager disconnects it.
        /// </summary>
        private readonly BillingManager billingManager;

        public PaymentManager(BillingManager billingManager)
        {
            this.billingManager = billingManager ?? throw new ArgumentNullException(nameof(billingManager));
        }

        /// <summary>
        /// Makes no billing call and always reports success, returning a task that is already
        /// completed with true.
        /// </summary>
        public override Task<Result<bool>> RefreshReceipt()
        {
            var tcs = new TaskCompletionSource<Result<bool>>();
            tcs.SetResult(new Result<bool>(true));

            return tcs.Task;
        }

        public override void StopPaymentManager()
        {
            billingManager.Disconnect();
        }

        /// <summary>
        /// BuyProductAsync has already sent a completed event for every failure, so only a non-null
        /// purchase goes on to validation.
        /// </summary>
        protected override async void BuyProduct(IProduct productToBuy)
        {
            Logs.Info("BuyProduct:" + productToBuy?.ProductId, "payment");

            var purchase = await BuyProductAsync(productToBuy);
            if (purchase != null)
            {
                ValidatePurchaseWithServer(productToBuy, purchase);
            }
        }

        /// <summary>
        /// Queries one-time (Inapp) products; GetSubsProducts below differs only in asking for the
        /// Subs type.
        /// </summary>
        protected override async Task<RequestProductsResult> GetNonSubsProducts(IList<string> productIds)
        {
            return await billingManager.GetProducts(productIds, BillingClient.SkuType.Inapp);
        }

        protected override async Task<RequestProductsResult> GetSubsProducts(IList<string> productIds)
        {
            return await billingManager.GetProducts(productIds, BillingClient.SkuType.Subs);
        }

        protected override void OnDispose() { }

        /// <summary>
        /// A restore checks one-time purchases before subscriptions, and every outcome, including
        /// an exception, becomes a restore-completed event.
        /// </summary>
        protected override async void RestoreSubscription()
        {
            try
            {
                // ValidationFunction gets a null product here, because a restored purchase is not
                // tied to an IProduct the caller picked.
                Purchase inAppPurchase = await billingManager.GetLastPurchase(BillingClient.SkuType.Inapp);
                if (inAppPurchase != null)
                {
                    ValidationResult validationResult = await ValidationFunction(null, inAppPurchase.OriginalJson, inAppPurchase.Signature);
                    switch (validationResult)
                    {
                        // An incomplete or expired in-app purchase is consumed without checking
                        // the result, and the break falls through to the subscription check below.
                        case ValidationResult.ReceiptIncomplete:
                        case ValidationResult.ReceiptExpired:
                            await ConsumePurchase(inAppPurchase);

                            break;
                        case ValidationResult.Error:
                            {
                                SendRestorePurchaseCompletedEvent(new RestoreSubscriptionArgs(RestoreCompletedType.Error, PaymentError.ValidationFailed + ": " + validationResult));
                                // This return and the one after the Success case leave the method
                                // at once, so the StopPaymentManager call at the end is not
                                // reached on these paths.
                                return;
                            }

                        case ValidationResult.Success:
                            // A valid one-time purchase is consumed rather than acknowledged; a
                            // null message means the consume call returned Ok.
                            string consumeResult = await ConsumePurchase(inAppPurchase);
                            if (consumeResult == null)
                            {
                                SendRestorePurchaseCompletedEvent(new RestoreSubscriptionArgs(RestoreCompletedType.Success));
                            }
                            else
                            {
                                SendRestorePurchaseCompletedEvent(new RestoreSubscriptionArgs(RestoreCompletedType.Error, consumeResult));
                            }

                            return;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }

                // Reached when there was no in-app purchase, or when it was incomplete or expired
                // and has been consumed.
                Purchase purchase = await billingManager.GetLastPurchase(BillingClient.SkuType.Subs);
                if (purchase != null)
                {
                    ValidationResult validationResult = await ValidationFunction(null, purchase.OriginalJson, purchase.Signature);
                    switch (validationResult)
                    {
                        // An invalid subscription counts as nothing to restore rather than as an
                        // error.
                        case ValidationResult.ReceiptIncomplete:
                        case ValidationResult.ReceiptExpired:
                            SendRestorePurchaseCompletedEvent(new RestoreSubscriptionArgs(RestoreCompletedType.NothingToRestore));

                            break;
                        case ValidationResult.Error:
                            SendRestorePurchaseCompletedEvent(new RestoreSubscriptionArgs(RestoreCompletedType.Error, PaymentError.ValidationFailed + ": " + validationResult));

                            break;
                        case ValidationResult.Success:
                            // Subscriptions are only acknowledged, never consumed;
                            // AcknowledgePurchase returns null at once if the purchase is already
                            // acknowledged.
                            string result = await AcknowledgePurchase(purchase);
                            if (result == null)
                            {
                                SendRestorePurchaseCompletedEvent(new RestoreSubscriptionArgs(RestoreCompletedType.Success));
                            }
                            else
                            {
                                SendRestorePurchaseCompletedEvent(new RestoreSubscriptionArgs(RestoreCompletedType.Error, result));
                            }

                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
                else
                {
                    SendRestorePurchaseCompletedEvent(new RestoreSubscriptionArgs(RestoreCompletedType.NothingToRestore));
                }
            }
            catch (Exception ex)
            {
                // ex.ToString() keeps the stack trace in the event message; control then goes on
                // to StopPaymentManager.
                SendRestorePurchaseCompletedEvent(new RestoreSubscriptionArgs(RestoreCompletedType.Error, ex.ToString()));
            }

            StopPaymentManager();
        }

        /// <summary>
        /// Turns every connection failure into false plus a log entry, so callers never see the
        /// exception.
        /// </summary>
        protected override async Task<bool> StartPaymentManager()
        {
            try
            {
                return await billingManager.Connect();
            }
            catch (BillingException ex)
            {
                string exceptionData = string.IsNullOrEmpty(ex.Message) ? "" : " exception: " + ex.Message;
                // BillingException carries a PaymentError code in Error, which is logged along
                // with any message.
                Logs.Error("StartPaymentManager Failed: " + ex.Error + exceptionData, "payment");
                return false;
            }
            catch (Exception ex)
            {
                string exceptionData = string.IsNullOrEmpty(ex.Message) ? "" : " exception: " + ex.Message;
                Logs.Error("StartPaymentManager Failed: " + ex.Message + exceptionData, "payment");

                return false;
            }
        }

        /// <summary>
        /// Tries to consume first; only if the consume response is not Ok does it fall back to
        /// acknowledging, and only that second error message is returned.
        /// </summary>
        private async Task<string> AcknowledgeOrConsumePurchase(Purchase purchase)
        {
            string errorMessage;

            try
            {
                var consumeResult = await billingManager.ConsumePurchase(purchase);
                if (consumeResult.BillingResult.ResponseCode == BillingResponseCode.Ok)
                {
                    return null;
                }

                // AcknowledgePurchase catches its own exceptions, so the catch below only sees
                // failures from the consume call.
                string responseFailureMessage = await AcknowledgePurchase(purchase);
                if (responseFailureMessage == null)
                {
                    return null;
                }

                errorMessage = responseFailureMessage;
            }
            catch (Exception ex)
            {
                errorMessage = "AcknowledgeOrConsume - Exception: " + ex.Message;
                Logs.Error(errorMessage, "payment");
            }

            return errorMessage;
        }

        /// <summary>
        /// Returns null both when the purchase was already acknowledged and when the acknowledge
        /// call returns Ok; otherwise it returns a logged message with the response code and debug
        /// text.
        /// </summary>
        private async Task<string> AcknowledgePurchase(Purchase purchase)
        {
            if (purchase.IsAcknowledged)
            {
                return null;
            }

            string errorMessage;
            try
            {
                var pr = await billingManager.AcknowledgePurchase(purchase);
                if (pr.ResponseCode == BillingResponseCode.Ok)
                {
                    return null;
                }
                errorMessage = $"Acknowledge - failed with code: {pr.ResponseCode}, {pr.DebugMessage}";
                Logs.Error(errorMessage, "payment");
            }
            catch (Exception ex)
            {
                errorMessage = "Acknowledge - Exception: " + ex.Message;
                Logs.Error(errorMessage, "payment");
            }

            return errorMessage;
        }

        /// <summary>
        /// Like AcknowledgePurchase but for consumption, with no short-circuit: the consume call is
        /// always made and its BillingResult is checked.
        /// </summary>
        private async Task<string> ConsumePurchase(Purchase purchase)
        {
            string errorMessage;
            try
            {
                var result = await billingManager.ConsumePurchase(purchase);
                var pr = result.BillingResult;
                if (pr.ResponseCode == BillingResponseCode.Ok)
                {
                    return null;
                }
                errorMessage = $"Consume - failed with code: {pr.ResponseCode}, {pr.DebugMessage}";
                Logs.Error(errorMessage, "payment");
            }
            catch (Exception ex)
            {
                errorMessage = "Consume - Exception: " + ex.Message;
                Logs.Error(errorMessage, "payment");
            }

            return errorMessage;
        }

        /// <summary>
        /// The started event is sent before the store call, and each failure path sends exactly one
        /// completed event and returns null.
        /// </summary>
        private async Task<Purchase> BuyProductAsync(IProduct productToBuy)
        {
            SendPurchaseStartedEvent();

            try
            {
                var purchase = await billingManager.Purchase(productToBuy.ProductId);
                Logs.Info("BuyProductAsync.BillingService result:" + purchase, "payment");

                if (purchase == null)
                {
                    // A null purchase with no exception is reported as the store not being
                    // available.
                    SendPurchaseCompletedEvent(new PaymentArgs(PaymentError.AndroidStoreNotAvailable, null, null, productToBuy.ProductId));
                }

                return purchase;
            }
            catch (BillingException be)
            {
                SendPurchaseCompletedEvent(new PaymentArgs(be.Error, null, null, productToBuy.ProductId));
                return null;
            }
            catch (Exception)
            {
                SendPurchaseCompletedEvent(new PaymentArgs(PaymentError.Unknown, null, null, productToBuy.ProductId));
                return null;
            }
        }

        /// <summary>
        /// Maps the ValidationResult to a PaymentError: ReceiptIncomplete and ReceiptExpired map to
        /// their own codes, Error and any exception thrown by validation map to ValidationFailed,
        /// and Success maps to None after the purchase is finished.
        /// </summary>
        private async void ValidatePurchaseWithServer(IProduct product, Purchase purchase)
        {
            var purchaseData = purchase.OriginalJson;
            var purchaseSign = purchase.Signature;

            ValidationResult isValid;
            try
            {
                isValid = await ValidationFunction(product, purchaseData, purchaseSign);
            }
            catch (Exception ex)
            {
                Logs.Error("Validation failed: " + ex.Message, "payment");
                SendPurchaseCompletedEvent(new PaymentArgs(PaymentError.ValidationFailed, purchaseData, purchaseSign, product.ProductId));
                return;
            }

            switch (isValid)
            {
                case ValidationResult.ReceiptIncomplete:
                    Logs.Error("ValidateAsync - ValidateReceipt failed: ReceiptIncomplete", "payment");
                    SendPurchaseCompletedEvent(new PaymentArgs(PaymentError.ReceiptIncomplete, purchaseData, purchaseSign, product.ProductId));
                    break;
                case ValidationResult.ReceiptExpired:
                    Logs.Error("ValidateAsync - ValidateReceipt failed: Receipt Expired", "payment");
                    SendPurchaseCompletedEvent(new PaymentArgs(PaymentError.ReceiptExpired, purchaseData, purchaseSign, product.ProductId));
                    break;
                case ValidationResult.Error:
                    Logs.Error("ValidateAsync - ValidateReceipt failed: Error", "payment");
                    SendPurchaseCompletedEvent(new PaymentArgs(PaymentError.ValidationFailed, purchaseData, purchaseSign, product.ProductId));
                    break;
                case ValidationResult.Success:
                    // Validation passed, but the purchase still has to be consumed or
                    // acknowledged; if that fails, AcknowledgeFailed carries the helper's message
                    // in ErrorMessage.
                    string acknowledgeErrorMessage = await AcknowledgeOrConsumePurchase(purchase);
                    if (acknowledgeErrorMessage == null)
                    {
                        SendPurchaseCompletedEvent(new PaymentArgs(PaymentError.None, purchaseData, purchaseSign, product.ProductId));
                    }
                    else
                    {
                        var args = new PaymentArgs(PaymentError.AcknowledgeFailed, purchaseData, purchaseSign, product.ProductId) { ErrorMessage = acknowledgeErrorMessage };
                        SendPurchaseCompletedEvent(args);
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
