namespace SyviRen.Core.Controller
{
    /// <summary>
    /// Song list of the favorite songs.
    /// </summary>
    public interface IFavoriteSongsView : IListBaseView
    {
    }
}
