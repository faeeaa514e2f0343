/*
 * Declares running a link's action and turning a URL into a DeepLinkAction.
 */
namespace SyviRen.UI.Core.API.DeepLink
{
    public interface IDeepLinkManager
    {
        void ExecuteAction(string link);
        DeepLinkAction HandleUrl(string url);
    }
}
