/*
 * Declares deep link handling: turn a URL into a DeepLinkAction, or execute a link directly.
 */
using System.Runtime.CompilerServices;

namespace SyviRen.Core.DeepLink
{
    public interface IDeepLinkManager
    {
        void ExecuteAction(string link);

        DeepLinkAction HandleUrl(string url);
    }
}
