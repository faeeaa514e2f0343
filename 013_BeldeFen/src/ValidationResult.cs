namespace BeldeFen
{
    /// <summary>
    /// Outcome of a receipt check on the server.
    /// </summary>
    public enum ValidationResult
    {
        Success,
        Error,
        ReceiptIncomplete,
        ReceiptExpired
    }
}
