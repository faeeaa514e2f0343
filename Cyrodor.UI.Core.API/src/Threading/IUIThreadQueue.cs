namespace Cyrodor.UI.Core.API.Threading
{
    /// <summary>
    /// Queue of the UI thread.
    /// </summary>
    public interface IUIThreadQueue : IThreadQueue
    {
    }
}
