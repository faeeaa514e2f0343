/*
 * Declares the read-only elements an artist cell binds: name and song-count text, a menu image and
 * the cell element itself.
 */
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller.CellController
{
    public interface IArtistCellViewHolder : ICellViewHolder
    {
        ITextElement ArtistName { get; }
        IUIElement Cell { get; }
        IImageElement MenuElement { get; }
        ITextElement SongCount { get; }
    }
}
