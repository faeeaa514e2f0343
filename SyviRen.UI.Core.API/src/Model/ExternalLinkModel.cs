/*
 * A LoadModel with no behaviour of its own, built only from the UI thread queue.
 */
using SyviRen.UI.Core.Implementation.Model;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.UI.Core.API.Model
{
    public class ExternalLinkModel : LoadModel
    {
        public ExternalLinkModel(IUIThreadQueue uiThread) : base(uiThread)
        {
        }
    }
}
