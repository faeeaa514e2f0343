namespace SyviRen.Communication.API
{
    /// <summary>
    /// Store type enumeration
    /// </summary>
    public enum StoreType
    {
        /// <summary>
        /// Represents the AppStore
        /// </summary>
        AppStore,

        /// <summary>
        /// Represents PlayStore
        /// </summary>
        PlayStore,

        /// <summary>
        /// Represents the Recurly store
        /// </summary>
        Recurly,
    }
}
