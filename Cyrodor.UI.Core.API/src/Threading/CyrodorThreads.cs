namespace Cyrodor.UI.Core.API.Threading
{
    /// <summary>
    /// The UI and worker queues registered in the container.
    /// </summary>
    public class CyrodorThreads : IThreads
    {
        public CyrodorThreads(IUIThreadQueue ui, IWorkerThreadQueue worker)
        {
            Ui = ui;
            Worker = worker;
        }

        public IUIThreadQueue Ui { get; }

        public IWorkerThreadQueue Worker { get; }
    }
}
