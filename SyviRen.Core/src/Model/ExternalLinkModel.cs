namespace SyviRen.Core.Model
{
    using Cyrodor.UI.Core.API.Threading;

    /// <summary>
    /// Model of an external link
    /// </summary>
    public class ExternalLinkModel : LoadModel
    {
        public ExternalLinkModel(IUIThreadQueue uiThread) : base(uiThread)
        {

        }
    }
}
