namespace BeldeFen
{
    /// <summary>
    /// How a subscription restore ended.
    /// </summary>
    public enum RestoreCompletedType
    {
        Success,
        NothingToRestore,
        Error
    }
}
