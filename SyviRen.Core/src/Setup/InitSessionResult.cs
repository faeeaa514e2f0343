using Communication.Galaxie.Model;
using static SyviRen.Core.Setup.InitSessionResult;

namespace SyviRen.Core.Setup
{
    /// <summary>
    /// Result of one start-up step. Error is set only when a failure was reported; a success or a
    /// cancel leaves it null.
    /// </summary>
    public class InitSessionResult
    {
        public InitSessionResult(ResultType result, Error error = null)
        {
            Result = result;
            Error = error;
        }

        public Error Error { get; }

        public ResultType Result { get; }

        /// <summary>
        /// The different possible result of SK stack.
        /// </summary>
        public enum ResultType
        {
            /// <summary>
            /// initialisation is correct
            /// </summary>
            Success,

            /// <summary>
            /// The session established has been canceled.
            /// </summary>
            Canceled,

            /// <summary>
            /// Too many sessions on this account
            /// </summary>
            TooManySession,

            /// <summary>
            /// Something wrong happened during the session creation.
            /// </summary>
            Error
        }
    }
}
