namespace BeldeFen
{
    /// <summary>
    /// How a restore ended. Failure and Failed are the names the screens read for Error.
    /// </summary>
    public enum RestoreCompletedType
    {
        Success,
        Error,
        NothingToRestore,
        SubscriptionExpired,

        Failure = Error,
        Failed = Error
    }
}
