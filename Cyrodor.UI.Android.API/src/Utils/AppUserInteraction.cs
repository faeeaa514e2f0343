namespace Cyrodor.UI.Android.API.Utils
{
    using System;
    using Cyrodor.UI.Android.API.Service;
    using Cyrodor.UI.Core.API.UIElement;
    using Cyrodor.UI.Core.API.Utils;

    /// <inheritdoc cref="IAppUserInteraction"/>
    public class AppUserInteraction : IAppUserInteraction
    {
        #region Fields

        private readonly IActivityService activityService;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="AppUserInteraction"/>.
        /// </summary>
        /// <param name="activityService">
        /// Allows communication with Android UI.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="activityService"/> is <c>null</c>.
        /// </exception>
        public AppUserInteraction(
            IActivityService activityService)
        {
            this.activityService = activityService
                                   ?? throw new ArgumentNullException(nameof(activityService));
        }

        #endregion

        #region Properties

        /// <inheritdoc />
        public bool EnableUserInteraction
        {
            set
            {
                // The shared UI flag and the window flag are updated together, so the shared layer
                // and native touch handling stay in step.
                UIElement.ExecuteAction = value;

                // activityService.Activity must be non-null when this setter runs.
                var activity = this.activityService.Activity;

                if (value)
                {
                    // Clearing NotTouchable lets the window receive touch events again.
                    activity.Window.ClearFlags(global::Android.Views.WindowManagerFlags.NotTouchable);
                }
                else
                {
                    // Passing NotTouchable as both value and mask changes only that bit and leaves
                    // the window's other flags as they are.
                    activity.Window.SetFlags(global::Android.Views.WindowManagerFlags.NotTouchable, global::Android.Views.WindowManagerFlags.NotTouchable);
                }
            }
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose(bool disposing) uses in two distinct scenarios.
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
