/*
 * Declares a list cell view holder that exposes two read-only text elements and the cell element,
 * for a controller to fill and wire up.
 */
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller.CellController
{
    public interface IAddAnotherSongCellView : ICellViewHolder
    {
        ITextElement AddAnotherSongInfosTextElement { get; }

        ITextElement AddAnotherSongTextElement { get; }

        UICellElement CellElement { get; }
    }
}
