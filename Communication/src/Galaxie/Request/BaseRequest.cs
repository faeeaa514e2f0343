
namespace Communication.Galaxie.Request
{
    /// <summary>
    /// Base class containing information that will go in a request. This classe is meant to be derived to create a specific request.
    /// </summary>
    public abstract class BaseRequest
    {
        /// <summary>
        /// The retry timing constants are shared by all requests: a first retry delay of 100 ms, at
        /// most 3 retries, and a delay cap of 10,000 ms.
        /// </summary>
        public static readonly int BASE_RETRY_DELAY = 100; // millisecond
        
        public static readonly int MAX_RETRY = 3;
        
        public static readonly int MAX_RETRY_DELAY = 1000 * 10; // in millisecond
        
        /// <summary>
        /// Each request type has to state its exclusivity, which the request pipeline outside this
        /// class consumes.
        /// </summary>
        public abstract Exclusivity Exclusivity { get; }

        /// <summary>
        /// Gets a value indicating if this request needs to add the session parameter to the API request.
        /// </summary>
        public virtual bool IsSessionDependant { get; } = true;

        /// <summary>
        /// Gets the path to the right service api.
        /// </summary>
        public abstract string Path { get; }

        /// <summary>
        /// The current RetryCount on the request.
        /// Defaults to zero
        /// </summary>
        public int RetryCount { get; set; }
        
        /// <summary>
        /// By default a failed request may be retried under every retry condition; a subclass can
        /// narrow this.
        /// </summary>
        public RetryType RetryType { get; set; } = RetryType.All;

        /// <summary>
        /// Gets the required sequential type for this request.
        /// </summary>
        public abstract SequentialType SequentialType { get; }

        /// <summary>
        /// The current token on the request.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Returns the protobuf message that forms the request body; every concrete request has to
        /// supply one.
        /// </summary>
        public abstract ProtoBuf.IExtensible GetData();

        /// <summary>
        /// Decides whether a failure in one sequence stops the requests queued after it.
        /// </summary>
        public static bool CanContinueOnSequenceFail(SequentialType type) {
            switch (type)
            {
                // The None, User, Regulated and Session sequences all stop on failure.
                case SequentialType.NotSequential:
                case SequentialType.PrioritySession:
                case SequentialType.Profile:
                case SequentialType.Session:
                    return false;
                // Only Setlike sequences continue after a failure.
                case SequentialType.Setlike:
                    return true;
            }

            // An enum value not listed above, such as one added later, is treated as unable to
            // continue.
            return false;
        }
    }
}
