/*
 * Outcome of a resolved operation: success, network error, or cancelled.
 */
namespace Cyrodor.UI.Core.API.UIElement
{
    public enum ResolvedState
    {
        Success,
        NetworkError,
        Cancelled
    }
}
