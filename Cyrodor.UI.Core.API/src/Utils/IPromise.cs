/*
 * Settles a pending result by fulfilling, failing or cancelling it, and reports whether it is
 * resolved.
 */
namespace Cyrodor.UI.Core.API.Utils
{
    public interface IPromise
    {
        void Cancel();
        void Fail(object data);
        void Fulfill(object data);
        bool IsResolved();
    }
}
