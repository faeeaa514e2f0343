/*
 * Declares a disposable list cell view that exposes two text elements and the cell element, on top
 * of the cell view holder role.
 */
using System;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.UI.Core.API.Controller.CellController
{
    public interface IAddAnotherSongCellView : ICellViewHolder, IDisposable
    {
        ITextElement AddAnotherSongInfosTextElement { get; }
        ITextElement AddAnotherSongTextElement { get; }
        UICellElement CellElement { get; }
    }
}
