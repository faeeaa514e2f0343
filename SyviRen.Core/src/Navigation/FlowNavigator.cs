/*
 * Starts flows by handing each one this navigator, through which a flow can reach the command
 * manager and flow factory. Both dependencies are passed through an InstanceHolder that is
 * disposed once, when the navigator is disposed.
 */
using SyviRen.Core.Navigation.Flow;
using Cyrodor.UI.Core.API.Service;
using System;
using System.Threading.Tasks;

namespace SyviRen.Core.Navigation
{
    public class FlowNavigator : IFlowNavigator, IDisposable
    {
        #region Properties

        public IFlowFactory FlowFactory { get; }

        public ICommandManager CommandManager { get; }

        #endregion // Properties

        #region Constructor

        public FlowNavigator(ICommandManager commandManager, IFlowFactory flowFactory)
        {
            // Field initializers run before the constructor body, so instanceHolder already exists
            // here even though it is declared further down.
            CommandManager = instanceHolder.Hold(commandManager);
            FlowFactory = instanceHolder.Hold(flowFactory);
        }

        #endregion // Constructor

        #region Navigation

        public Task<FlowResult> StartFlow(IFlow flow)
        {
            // The flow drives itself with this navigator as context, and the task completes with
            // the flow's own FlowResult.
            return flow.Start(this);
        }

        #endregion // Navigation

        #region IDisposable

        private readonly InstanceHolder instanceHolder = new InstanceHolder();
        private bool disposedValue;

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    instanceHolder.Dispose();
                }

                disposedValue = true;
            }
        }

        #endregion // IDisposable
    }
}
