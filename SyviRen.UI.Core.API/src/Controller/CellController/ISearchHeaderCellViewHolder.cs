/*
 * Declares a disposable search header cell view that exposes an accessory image, the cell element,
 * and header, query and view-more text labels.
 */
using System;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.UI.Core.API.Controller.CellController
{
    public interface ISearchHeaderCellViewHolder : ICellViewHolder, IDisposable
    {
        IImageElement AccessoryButton { get; }
        IUIElement Cell { get; }
        ITextElement HeaderLabel { get; }
        ITextElement QueryTextLabel { get; }
        ITextElement ViewMoreLabel { get; }
    }
}
