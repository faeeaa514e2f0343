/*
 * Access point for the UI thread queue and the worker thread queue.
 */
namespace Cyrodor.UI.Core.API.Threading
{
    public interface IThreads
    {
        IUIThreadQueue Ui { get; }
        IWorkerThreadQueue Worker { get; }
    }
}
