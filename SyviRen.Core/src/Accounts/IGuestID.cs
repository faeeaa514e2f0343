namespace SyviRen.Core.Accounts
{
    /// <summary>
    /// Identifier for device to identify throttling in guest mode etc.
    /// </summary>
    public interface IGuestID
    {
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <returns>The identifier.</returns>
        string GetId ();

        /// <summary>
        /// Resets the identifier.
        /// </summary>
        void ResetId ();
	}
}
