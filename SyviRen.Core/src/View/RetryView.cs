/*
 * Lazily adds a retry component and relays its commands through this view's OnRetryCommand, so
 * subscribers never bind to the inner component.
 */
using SyviRen.Core.Component;
using SyviRen.Core.Controller;

namespace SyviRen.Core.View
{
	public abstract class RetryView : LoadView, IRetryView
	{
		private IRetryView retryView;
		public event System.Action<RetryCommand> OnRetryCommand = (a) => { };

		public void ChangeRetryVisibility(bool isViewVisible, bool showDetails)
		{
			// Created only on the first show; a hide request before that does nothing.
			if(isViewVisible && retryView == null)
			{
				retryView = CreateAndAddRetryView();
				retryView.OnRetryCommand += OnCommand;
			}
			retryView?.ChangeRetryVisibility(isViewVisible, showDetails);
		}

		protected virtual IRetryView CreateAndAddRetryView()
		{
			RetryViewComponent retry = new RetryViewComponent();
			View.AddChild(retry);
			return retry;
		}

		protected override void Dispose(bool disposing)
		{
			if (retryView != null)
			{
				// Replaced with a no-op rather than null so OnCommand can still invoke it safely.
				OnRetryCommand = (a) => { };
				retryView.OnRetryCommand -= OnCommand;
			}

			base.Dispose(disposing);
		}

		private void OnCommand(RetryCommand command)
		{
			OnRetryCommand(command);
		}
	}
}
