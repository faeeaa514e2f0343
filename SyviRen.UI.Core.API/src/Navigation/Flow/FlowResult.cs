/*
 * Lists the ways a flow can end, with None as the enum's default value.
 */
namespace SyviRen.UI.Core.API.Navigation.Flow
{
    public enum FlowResult
    {
        None,
        Completed,
        Disposed,
        Cancelled
    }
}
