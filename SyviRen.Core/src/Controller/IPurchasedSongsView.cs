namespace SyviRen.Core.Controller
{
    /// <summary>
    /// Song list of the purchased songs.
    /// </summary>
    public interface IPurchasedSongsView : IListBaseView
    {
    }
}
