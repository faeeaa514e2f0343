namespace Cyrodor.UI.Android.API.Utils
{
    using System;
    using Cyrodor.UI.Core.API.Threading;
    using Cyrodor.UI.Core.API.Utils;

    /// <inheritdoc />
    public class AppKillerAndroid : IAppKiller
    {
        #region Fields

        private readonly IUIThreadQueue uiThread;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="AppKillerAndroid"/>.
        /// </summary>
        /// <param name="uiThreadQueue">
        /// The UI thread that handles UI threads.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="uiThreadQueue"/> is <c>null</c>.
        /// </exception>
        public AppKillerAndroid(IUIThreadQueue uiThreadQueue)
        {
            // Rejected at construction so that KillApp never has to check for a missing queue.
            this.uiThread = uiThreadQueue
                            ?? throw new ArgumentNullException(nameof(uiThreadQueue));
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <inheritdoc />
        public void KillApp()
        {
            // The kill is queued on the UI thread, so KillApp returns at once and the process ends
            // only when the queue runs this action.
            this.uiThread.Post(() =>
            {
                // Killing the app's own pid ends the process at once, without running activity
                // lifecycle callbacks.
                global::Android.OS.Process.KillProcess(global::Android.OS.Process.MyPid());
            });
        }

        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the
        /// runtime from inside the finalizer and you should not reference
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion
    }
}
