using Cyrodor.UI.Widget;

namespace SyviRen.Core.Controller
{
    /// <summary>
    /// My Karaoke screen made of a single collection element.
    /// </summary>
    public interface IMyKaraokeView : IViewHolder
    {
        ICollectionElement CollectionElement { get; }
    }
}
