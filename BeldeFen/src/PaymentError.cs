namespace BeldeFen
{
    /// <summary>
    /// Why a store request failed. NoError is the default value, so a result that sets no error
    /// reads as success. The names the payment manager sets stand for the value the screens read.
    /// </summary>
    public enum PaymentError
    {
        NoError,
        ErrorUnknown,
        ErrorUnknownStore,
        ErrorPaymentNotAllowed,
        ErrorPurchaseFailed,
        ErrorRestoreFailed,
        ErrorPurchaseDeferred,
        ErrorConnectionFailed,
        ErrorConnectionTimeout,
        ErrorHttpBadRequest,
        ErrorUserCancelled,
        ErrorProductIdIsNotDefined,
        ErrorAndroidNotAvailable,
        ErrorIOsNotAvailable,
        ErrorProductsNotAvailable,
        ErrorValidationFailed,
        ErrorValidationCancel,
        ErrorAlreadyOwned,
        ErrorRestoreSubscriptionCancel,
        ErrorNotFoundOwnedProducts,

        None = NoError,
        Unknown = ErrorUnknown,
        ClientInvalid = ErrorPaymentNotAllowed,
        AcknowledgeFailed = ErrorPurchaseFailed,
        PaymentInvalid = ErrorPurchaseFailed,
        CantConnect = ErrorConnectionFailed,
        AndroidBillingAccountDisconnected = ErrorConnectionFailed,
        PaymentCanceled = ErrorUserCancelled,
        AndroidStoreNotAvailable = ErrorAndroidNotAvailable,
        ProductNotAvailable = ErrorProductsNotAvailable,
        ValidationFailed = ErrorValidationFailed,
        ReceiptExpired = ErrorValidationFailed,
        ReceiptIncomplete = ErrorValidationCancel,
        ProductAlreadyOwn = ErrorAlreadyOwned
    }
}
