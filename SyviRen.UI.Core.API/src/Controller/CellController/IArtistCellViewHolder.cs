/*
 * Declares a disposable artist list cell view that exposes the artist name and song count texts, a
 * menu image and the cell element itself.
 */
using System;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.UI.Core.API.Controller.CellController
{
    public interface IArtistCellViewHolder : ICellViewHolder, IDisposable
    {
        ITextElement ArtistName { get; }
        IUIElement Cell { get; }
        IImageElement MenuElement { get; }
        ITextElement SongCount { get; }
    }
}
