namespace Cyrodor.UI.Core.API.Threading
{
    /// <summary>
    /// Queue of the background worker thread.
    /// </summary>
    public interface IWorkerThreadQueue : IThreadQueue
    {
    }
}
