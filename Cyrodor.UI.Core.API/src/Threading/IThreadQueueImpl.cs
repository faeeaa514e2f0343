/*
 * Platform threading hooks: start a thread running a function, and set a synchronization context.
 */
using System;
using System.Threading;

namespace Cyrodor.UI.Core.API.Threading
{
    public interface IThreadQueueImpl
    {
        int CreateAndStartThread(Action threadFunction);
        void SetSynchronizationContext(SynchronizationContext syncContext);
    }
}
