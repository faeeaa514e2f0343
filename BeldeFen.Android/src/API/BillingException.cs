/*
 * Wraps a PaymentError in an exception so billing failures can travel as task faults, and
 * translates Android billing client response codes into those errors. GetErrorCode returns the
 * exception rather than throwing it, and callers test the result for null to tell success from
 * failure.
 */
using System;
using Android.BillingClient.Api;
using BeldeFen.Core;
using Exception = System.Exception;

namespace BeldeFen.Android.API
{
    public class BillingException : Exception
    {
        public BillingException(PaymentError result, string message) : base(message)
        {
            this.Error = result;
        }

        /// <summary>
        /// The message is left at the base default, so only Error carries the cause.
        /// </summary>
        public BillingException(PaymentError result)
        {
            this.Error = result;
        }

        public PaymentError Error { get; }

        /// <summary>
        /// Returns null for Ok and a new exception for any other code, so one call both checks and
        /// converts a response. For example, UserCancelled yields an exception whose Error is
        /// UserNotAllowToPayment.
        /// </summary>
        public static BillingException GetErrorCode(BillingResponseCode billingResponseCode)
        {
            switch (billingResponseCode)
            {
                case BillingResponseCode.BillingUnavailable:
                    return new BillingException(PaymentError.PurchaseFailed);
                case BillingResponseCode.DeveloperError:
                    return new BillingException(PaymentError.UnknownError);
                case BillingResponseCode.Error:
                    return new BillingException(PaymentError.UnknownError);
                case BillingResponseCode.Ok:
                    return null;
                case BillingResponseCode.FeatureNotSupported:
                    return new BillingException(PaymentError.NotSupported);
                case BillingResponseCode.ServiceDisconnected:
                    return new BillingException(PaymentError.StoreIsDisabled);
                case BillingResponseCode.ServiceTimeout:
                    return new BillingException(PaymentError.StoreIsDisabled);
                case BillingResponseCode.ServiceUnavailable:
                    return new BillingException(PaymentError.PurchaseFailed);
                case BillingResponseCode.UserCancelled:
                    return new BillingException(PaymentError.UserNotAllowToPayment);
                case BillingResponseCode.ItemNotOwned:
                    return new BillingException(PaymentError.NoProductsForRestore);
                case BillingResponseCode.ItemUnavailable:
                    return new BillingException(PaymentError.UnavailableForPurchase);
                case BillingResponseCode.ItemAlreadyOwned:
                    return new BillingException(PaymentError.InvalidPayment);
                // Codes not listed above fall back to UnknownError, so a response code this switch
                // does not name still produces a failure instead of null.
                default:
                    return new BillingException(PaymentError.UnknownError);
            }
        }
    }
}
