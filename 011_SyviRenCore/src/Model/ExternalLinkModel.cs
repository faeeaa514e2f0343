namespace SyviRen.Core.Model
{
    using Cyrodor.UI.Threading;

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
