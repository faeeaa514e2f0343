/*
 * Runs an Android looper thread that first installs an optional SynchronizationContext on itself
 * and then publishes its managed thread id. Reading ThreadIdentifier blocks until Run has stored
 * the id, so the value is never read before the thread exists.
 */
using System.Threading;

namespace Cyrodor.UI.Android.API.Threading
{
    class LooperThread : global::Android.OS.HandlerThread
    {
        readonly ManualResetEvent waitevent = new ManualResetEvent(false);

        public SynchronizationContext Context { get; set; }

        private int threadIdentifier;

        public int ThreadIdentifier
        {
            get
            {
                // Blocks forever if Start was never called; the event is never reset, so later
                // reads return at once.
                waitevent.WaitOne();
                return threadIdentifier;
            }
            private set
            {
                threadIdentifier = value;
            }
        }
        

        public LooperThread(string name)
            : base(name)
        {
        }

        public override void Run()
        {
            // Context must be assigned before Start for it to be installed.
            if (Context != null)
            {
                SynchronizationContext.SetSynchronizationContext(Context);
            }

            ThreadIdentifier = System.Threading.Thread.CurrentThread.ManagedThreadId;
            
            waitevent.Set();

            base.Run();
        }
    }
}
