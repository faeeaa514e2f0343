namespace SyviRen.Core.Model
{
    /// <summary>
    /// A loading model that can retry after an error.
    /// </summary>
    public interface IRetryModel : ILoadModel
    {
        /// <summary>
        /// Click callback do something when it's called
        /// </summary>
        void Retry();

        /// <summary>
        /// The last exception message
        /// </summary>
        string LastErrorDetails { get; }
    }
}
