/*
 * Declares the read-only elements of a search header cell: header, query and view-more labels, an
 * accessory image and the cell element.
 */
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller.CellController
{
    public interface ISearchHeaderCellViewHolder : ICellViewHolder
    {
        IImageElement AccessoryButton { get; }
        IUIElement Cell { get; }
        ITextElement HeaderLabel { get; }
        ITextElement QueryTextLabel { get; }
        ITextElement ViewMoreLabel { get; }
    }
}
