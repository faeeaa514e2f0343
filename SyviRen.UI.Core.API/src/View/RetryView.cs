/*
 * Adds a retry panel to a loading view and forwards the panel's retry commands through
 * OnRetryCommand. The panel is created lazily: it is built and subscribed on the first call to
 * ChangeRetryVisibility that asks for it to be visible, and Dispose unhooks it.
 */
using System;
using SyviRen.UI.Core.API.Component;
using SyviRen.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Property.Interface;

namespace SyviRen.UI.Core.API.View
{
    public abstract class RetryView : LoadView, IRetryView
    {
        private IRetryView retryView;

        /// <summary>
        /// Starts with a no-op handler, so raising it never needs a null check.
        /// </summary>
        public event Action<RetryCommand> OnRetryCommand = _ => { };

        protected virtual IRetryView CreateAndAddRetryView() {
            var retryView = new RetryViewComponent();
            View.AddChild(retryView);
            return retryView;
        }

        public void ChangeRetryVisibility(bool isViewVisible, bool showDetails) {
            // A hide request made before the panel exists creates nothing, and the
            // null-conditional call below then does nothing.
            if (isViewVisible && retryView == null) {
                retryView = CreateAndAddRetryView();
                retryView.OnRetryCommand += OnCommand;
            }
            retryView?.ChangeRetryVisibility(isViewVisible, showDetails);
        }

        protected override void Dispose(bool disposing) {
            if (retryView != null) {
                OnRetryCommand = _ => { };
                retryView.OnRetryCommand -= OnCommand;
            }
            base.Dispose(disposing);
        }

        private void OnCommand(RetryCommand command) {
            OnRetryCommand(command);
        }
    }
}
