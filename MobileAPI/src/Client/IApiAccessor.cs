namespace MobileAPI.Client
{
    /// <summary>
    /// An API class whose error mapping can be replaced.
    /// </summary>
    public interface IApiAccessor
    {
        /// <summary>
        /// Decides which responses throw; null lets every response through.
        /// </summary>
        ExceptionFactory ExceptionFactory { get; set; }
    }
}
