/*
 * Wraps a PaymentError in an exception and translates Android Play Billing response codes into it,
 * so BillingManager can fault its tasks with one error type. GetErrorCode returns null for Ok, and
 * callers test that null to choose between completing a task with a result or with this exception.
 */
using System;

namespace BeldeFen
{
    public class BillingException : Exception
    {
        public BillingException(PaymentError result, string message)
            : base(message)
        {
            this.Error = result;
        }

        public BillingException(PaymentError result)
        {
            this.Error = result;
        }

        public PaymentError Error { get; }

        /// <summary>
        /// Several billing codes collapse into one PaymentError. ServiceTimeout and
        /// ServiceDisconnected both give AndroidBillingAccountDisconnected, and ServiceUnavailable
        /// and BillingUnavailable both give AndroidStoreNotAvailable, so the original code cannot
        /// be recovered from Error.
        /// </summary>
        public static BillingException GetErrorCode(Android.BillingClient.Api.BillingResponseCode billingResponseCode)
        {
            switch (billingResponseCode)
            {
                case Android.BillingClient.Api.BillingResponseCode.ServiceTimeout:
                    return new BillingException(PaymentError.AndroidBillingAccountDisconnected);
                case Android.BillingClient.Api.BillingResponseCode.FeatureNotSupported:
                    return new BillingException(PaymentError.ClientInvalid);
                case Android.BillingClient.Api.BillingResponseCode.ServiceDisconnected:
                    return new BillingException(PaymentError.AndroidBillingAccountDisconnected);
                // Ok is the only code that yields null rather than an exception; BillingManager's
                // callbacks rely on this null to detect success.
                case Android.BillingClient.Api.BillingResponseCode.Ok:
                    return null;
                case Android.BillingClient.Api.BillingResponseCode.UserCanceled:
                    return new BillingException(PaymentError.PaymentCanceled);
                case Android.BillingClient.Api.BillingResponseCode.ServiceUnavailable:
                    return new BillingException(PaymentError.AndroidStoreNotAvailable);
                case Android.BillingClient.Api.BillingResponseCode.BillingUnavailable:
                    return new BillingException(PaymentError.AndroidStoreNotAvailable);
                case Android.BillingClient.Api.BillingResponseCode.ItemUnavailable:
                    return new BillingException(PaymentError.ProductNotAvailable);
                case Android.BillingClient.Api.BillingResponseCode.DeveloperError:
                    return new BillingException(PaymentError.Unknown);
                case Android.BillingClient.Api.BillingResponseCode.Error:
                    return new BillingException(PaymentError.Unknown);
                case Android.BillingClient.Api.BillingResponseCode.ItemAlreadyOwned:
                    return new BillingException(PaymentError.ProductAlreadyOwn);
                case Android.BillingClient.Api.BillingResponseCode.ItemNotOwned:
                    return new BillingException(PaymentError.PaymentInvalid);
                // Any code not listed above maps to Unknown, so the method never returns null for
                // a non-Ok code.
                default:                                                
                    return new BillingException(PaymentError.Unknown);
            }
        }
    }
}
