namespace BeldeFen
{
    /// <summary>
    /// Why a store request failed; None when it did not.
    /// </summary>
    public enum PaymentError
    {
        None,
        AcknowledgeFailed,
        AndroidBillingAccountDisconnected,
        AndroidStoreNotAvailable,
        CantConnect,
        ClientInvalid,
        PaymentCanceled,
        PaymentInvalid,
        ProductAlreadyOwn,
        ProductNotAvailable,
        ReceiptExpired,
        ReceiptIncomplete,
        Unknown,
        ValidationFailed
    }
}
