using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.List.Cell
{
    /// <summary>
    /// Cell holder showing only a loader.
    /// </summary>
    public interface ILoadingCellViewHolder : ICellViewHolder
    {
        ILoaderElement Loader { get; }
    }
}
