/*
 * Runs purchases and subscription restores on Android on top of BillingManager, and reports the
 * outcomes through the base class's started, completed and restore-completed events. A purchase
 * goes from BuyProduct to BuyProductAsync, which launches the billing flow. It then goes to
 * ValidatePurchaseWithServer, which hands the purchase JSON and signature to the base
 * ValidationFunction and acknowledges the purchase only when it is Valid. Restoring follows the
 * same validate-then-acknowledge path for the newest subscription purchase and then disconnects.
 * StartPaymentManager has to succeed first, because BillingManager builds its client in Connect.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.BillingClient.Api;
using BeldeFen.Android.Implementation;
using BeldeFen.Core;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.ResultData;

namespace BeldeFen.Android.API
{
    public class PaymentManager : PaymentManagerBase
    {
        private readonly BillingManager billingManager;

        public PaymentManager(BillingManager billingManager)
        {
            this.billingManager = billingManager ?? throw new ArgumentNullException(nameof(billingManager));
        }

        /// <summary>
        /// Returns an already completed task holding true without calling the billing client, so
        /// callers awaiting a refresh always see success.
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
        /// Validation runs only when a Purchase comes back. A null result means BuyProductAsync has
        /// already sent the completed event with an error.
        /// </summary>
        protected override async void BuyProduct(IProduct productToBuy)
        {
            Logs.Info($"BuyProduct:{productToBuy?.ProductId}", "payment");
            var result = await BuyProductAsync(productToBuy);
            if (result != null) ValidatePurchaseWithServer(productToBuy, result);
        }

        /// <summary>
        /// Queries one-time in-app products. The Subs variant below differs only in the SKU type
        /// passed to BillingManager.
        /// </summary>
        protected override async Task<RequestProductsResult> GetNonSubsProducts(IList<string> productIds)
        {
            var task = await billingManager.GetProducts(productIds, BillingClient.SkuType.Inapp);
            return task;
        }

        protected override async Task<RequestProductsResult> GetSubsProducts(IList<string> productIds)
        {
            var task = await billingManager.GetProducts(productIds, BillingClient.SkuType.Subs);
            return task;
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// Reports the outcome through a restore-completed event and then disconnects, so
        /// StartPaymentManager must run again before the next store call.
        /// </summary>
        protected override async void RestoreSubscription()
        {
            try
            {
                var lastPurchase = await billingManager.GetLastPurchase(BillingClient.SkuType.Subs);
                if (lastPurchase != null)
                {
                    // The product argument is null here, and only the stored purchase JSON and
                    // signature are passed.
                    var validationResult =
                        await ValidationFunction(null, lastPurchase.OriginalJson, lastPurchase.Signature);
                    switch (validationResult)
                    {
                        // Passed and NotValid are both reported as nobody having a subscription,
                        // not as a server rejection.
                        case ValidationResult.Passed:
                        case ValidationResult.NotValid:
                            SendRestorePurchaseCompletedEvent(
                                new RestoreSubscriptionArgs(RestoreCompletedType.NobodyGotSubscription));
                            break;
                        case ValidationResult.Error:
                            SendRestorePurchaseCompletedEvent(new RestoreSubscriptionArgs(
                                RestoreCompletedType.ServerRejectRestore,
                                $"{PaymentError.PurchaseValidationDidNotPass}: {validationResult}"));
                            break;
                        // A Valid subscription counts as restored only after acknowledgement
                        // succeeds or had already been done. Otherwise the acknowledgement error
                        // text is sent with ServerRejectRestore.
                        case ValidationResult.Valid:
                            var ack = await AcknowledgePurchase(lastPurchase);
                            if (ack == null)
                                SendRestorePurchaseCompletedEvent(
                                    new RestoreSubscriptionArgs(RestoreCompletedType.RestoreSuccessful));
                            else
                                SendRestorePurchaseCompletedEvent(new RestoreSubscriptionArgs(
                                    RestoreCompletedType.ServerRejectRestore, ack));
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
                else
                {
                    SendRestorePurchaseCompletedEvent(
                        new RestoreSubscriptionArgs(RestoreCompletedType.NobodyGotSubscription));
                }
            }
            catch (Exception e)
            {
                // Any failure lands here and is reported as ServerRejectRestore with the full
                // exception text. This covers a BillingException from the purchase query and the
                // ArgumentOutOfRangeException for an unexpected validation value.
                SendRestorePurchaseCompletedEvent(
                    new RestoreSubscriptionArgs(RestoreCompletedType.ServerRejectRestore, e.ToString()));
            }

            // Runs after both the normal path and the exception path.
            StopPaymentManager();
        }

        /// <summary>
        /// Connect only ever completes with true, so false here means the connection attempt threw;
        /// the error is logged and not rethrown.
        /// </summary>
        protected override async Task<bool> StartPaymentManager()
        {
            try
            {
                return await billingManager.Connect();
            }
            catch (BillingException e)
            {
                // Appends the message only when there is one. For a BillingException built by
                // GetErrorCode, the log shows only the PaymentError.
                var exceptionMessage = string.IsNullOrEmpty(e.Message) ? "" : $@" exception: {e.Message}";
                Logs.Error($"StartPaymentManager Failed: {e.Error}{exceptionMessage}", "payment");
            }
            catch (Exception e)
            {
                var exceptionMessage = string.IsNullOrEmpty(e.Message) ? "" : $@" exception: {e.Message}";
                Logs.Error($"StartPaymentManager Failed: {e.Message}{exceptionMessage}", "payment");
            }

            return false;
        }

        /// <summary>
        /// Returns null on success, including a purchase that is already acknowledged, and an error
        /// description otherwise. Billing failures and exceptions are logged, not rethrown.
        /// </summary>
        private async Task<string> AcknowledgePurchase(Purchase purchase)
        {
            if (purchase.IsAcknowledged) return null;

            string error;
            try
            {
                var ack = await billingManager.AcknowledgePurchase(purchase);
                if (ack.ResponseCode == BillingResponseCode.Ok) return null;

                error = $"Acknowledge - failed with code: {ack.ResponseCode}, {ack.DebugMessage}";
                Logs.Error(error, "payment");
            }
            catch (Exception e)
            {
                error = "Acknowledge - Exception: " + e.Message;
                Logs.Error(error, "payment");
            }

            return error;
        }

        /// <summary>
        /// Sends the started event first. It then either returns the purchase for validation, or
        /// sends the completed event with an error and returns null. A null from BillingManager
        /// means the SKU was not cached or the flow did not launch. A BillingException carries the
        /// mapped PaymentError; for example, UserCancelled becomes UserNotAllowToPayment.
        /// </summary>
        private async Task<Purchase> BuyProductAsync(IProduct productToBuy)
        {
            SendPurchaseStartedEvent();
            try
            {
                var billingResult = await billingManager.Purchase(productToBuy.ProductId);
                Logs.Info($"BuyProductAsync.BillingService result:{billingResult}", "payment");

                if (billingResult == null)
                {
                    SendPurchaseCompletedEvent(new PaymentArgs(PaymentError.PurchaseFailed,
                        productId: productToBuy.ProductId));
                }

                return billingResult;
            }
            catch (BillingException e)
            {
                SendPurchaseCompletedEvent(new PaymentArgs(e.Error, productId: productToBuy.ProductId));
            }
            catch (Exception)
            {
                SendPurchaseCompletedEvent(new PaymentArgs(PaymentError.UnknownError,
                    productId: productToBuy.ProductId));
            }

            return null;
        }

        /// <summary>
        /// Turns the validation verdict into one completed event carrying the purchase JSON, the
        /// signature and the product id. An exception from ValidationFunction is logged and
        /// reported as PurchaseValidationDidNotPass.
        /// </summary>
        private async void ValidatePurchaseWithServer(IProduct product, Purchase purchase)
        {
            var purchaseData = purchase.OriginalJson;
            var purchaseSign = purchase.Signature;
            ValidationResult validationResult;
            try
            {
                validationResult = await ValidationFunction(product, purchaseData, purchaseSign);
            }
            catch (Exception ex)
            {
                Logs.Error("Validation failed: " + ex.Message, "payment");
                SendPurchaseCompletedEvent(new PaymentArgs(PaymentError.PurchaseValidationDidNotPass, purchaseData,
                    purchaseSign,
                    product.ProductId));
                return;
            }

            switch (validationResult)
            {
                // Passed is reported as PurchaseDatabaseIncomplete, not as success; only Valid
                // leads to acknowledgement.
                case ValidationResult.Passed:
                    Logs.Error("ValidateAsync - ValidateReceipt failed: ReceiptIncomplete", "payment");
                    SendPurchaseCompletedEvent(new PaymentArgs(PaymentError.PurchaseDatabaseIncomplete, purchaseData,
                        purchaseSign,
                        product.ProductId));
                    break;
                case ValidationResult.NotValid:
                    Logs.Error("ValidateAsync - ValidateReceipt failed: Receipt Expired", "payment");
                    SendPurchaseCompletedEvent(new PaymentArgs(PaymentError.PurchaseReceiptIsExpired, purchaseData,
                        purchaseSign, product.ProductId));
                    break;
                case ValidationResult.Error:
                    Logs.Error("ValidateAsync - ValidateReceipt failed: Error", "payment");
                    SendPurchaseCompletedEvent(new PaymentArgs(PaymentError.PurchaseValidationDidNotPass, purchaseData,
                        purchaseSign, product.ProductId));
                    break;
                case ValidationResult.Valid:
                    var ack = await AcknowledgePurchase(purchase);
                    if (ack == null)
                    {
                        SendPurchaseCompletedEvent(new PaymentArgs(PaymentError.None, purchaseData,
                            purchaseSign, product.ProductId));
                    }
                    else
                    {
                        // Validation succeeded but acknowledgement failed, so the error text from
                        // AcknowledgePurchase is attached as ErrorMessage.
                        var args = new PaymentArgs(PaymentError.PurchaseServerProblem, purchaseData,
                            purchaseSign, product.ProductId)
                        {
                            ErrorMessage = ack
                        };
                        SendPurchaseCompletedEvent(args);
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
