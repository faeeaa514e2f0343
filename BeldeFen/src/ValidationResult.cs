namespace BeldeFen
{
    /// <summary>
    /// The server's answer on a receipt. The payment manager reads four outcomes; the names the
    /// screens set stand for one of them: a receipt that belongs to another account is spent
    /// (ReceiptIncomplete), one to try again later is an Error, so it is not consumed.
    /// </summary>
    public enum ValidationResult
    {
        Error,
        Success,
        ReceiptIncomplete,
        ReceiptExpired,

        None = Error,
        Invalid = Error,
        RetryLater = Error,
        CancelRetry = Error,
        Ok = Success,
        CancelConsume = ReceiptIncomplete,
        Expired = ReceiptExpired
    }
}
