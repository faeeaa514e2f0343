/*
 * Base controller that ties a model's loading status to its view's loader and retry controls. If
 * the view supports retry and the model exposes retry state, each status change updates both the
 * loader and the retry controls. Otherwise a view that can show loading only gets its loader
 * toggled. Retry commands from the view are subscribed in SetupView and removed in Dispose. A
 * command either calls the model's Retry or shows the last error details in a dialog. On resume
 * the view is pushed below the header unless a subclass extends it under the navigation bar.
 */
using System;
using System.Collections.Generic;
using SyviRen.Core.Logging;
using SyviRen.Core.Model;
using SyviRen.Core.Navigation;
using SyviRen.Core.Values;
using SyviRen.Core.View;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.ViewModel;
using Cyrodor.UI.Core.API.View;
using Strings = Cyrodor.UI.Core.Resources.CyrodorStrings;
using LoadingStatus = SyviRen.Core.Model.LoadingStatus;

namespace SyviRen.Core.Controller
{
	public abstract class SKController<TModel, TViewHolder> : Cyrodor.UI.Core.API.Controller.Controller<TModel, TViewHolder>, ISKController
		where TModel : class, IModel
		where TViewHolder : class, IViewHolder
	{
		public List<ILogEventItem> NavigationInfo { get; set; }

		protected SKController(TModel model, TViewHolder viewHolder, ControllerConstructorParams constructorParams) : base(model, viewHolder)
		{
			// The presenter is taken from the construction parameters and used later to show
			// error-detail dialogs.
			DialogPresenter = InstanceHolder.Hold(constructorParams.DialogPresenter);
		}

		protected virtual bool ExtendUnderNavBar => false;

		protected IDialogPresenter DialogPresenter { get; }

		protected override void Dispose(bool disposing)
		{
			if (ViewHolder is IRetryView retryView)
			{
				retryView.OnRetryCommand -= ExecuteRetryCommand;
			}

			base.Dispose(disposing);
		}

		protected override void DoBinding(Binding bindingView)
		{
			if (ViewHolder is IRetryView retryView && Model is IRetryModel retryModel)
			{
				bindingView.Bind<IRetryModel, LoadingStatus?>(model => model.Status, (oldValue, value) =>
				{
					this.RetryStatusChanged(value, retryView, retryModel);
				});
				// The retry branch already updates the loader through StatusChanged, so returning
				// here keeps Status from being bound a second time.
				return;
			}

			if (ViewHolder is ILoadView loadView && Model is ILoadModel)
			{
				bindingView.Bind<ILoadModel, LoadingStatus?>(model => model.Status, (oldValue, value) =>
				{
					this.StatusChanged(value, loadView);
				});
			}
		}

		protected override void OnResume()
		{
			base.OnResume();
			// A subclass that overrides ExtendUnderNavBar to true gets a margin of 0; every other
			// controller is offset by the header height.
			View.MarginTop = ExtendUnderNavBar ? 0 : Dimensions.HEADER_HEIGHT;
		}

		protected override void SetupView()
		{
			if (ViewHolder is IRetryView retryView)
			{
				retryView.OnRetryCommand += ExecuteRetryCommand;
			}
		}

		private void ExecuteRetryCommand(RetryCommand command)
		{
			IRetryModel retryModel = Model as IRetryModel;
			// Commands do nothing unless the model supports retry.
			if (retryModel == null) return;

			switch (command)
			{
				case RetryCommand.Retry:
					retryModel.Retry();
					break;
				case RetryCommand.ShowDetails:
					MoreDetailsOnError(retryModel.LastErrorDetails);
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(command), command, null);
			}
		}

		private void MoreDetailsOnError(string errorDetails)
		{
			// A null detail string shows no dialog at all.
			if (errorDetails != null)
			{
				StyledDialogBuilder builder = new StyledDialogBuilder()
					.SetIsDismissible(false)
					.SetTitle(Resources.Strings.Error)
					.SetMessage(errorDetails)
					.AddButton(new DialogButton(Strings.OK));
				DialogPresenter.Show(builder.Build());
			}
		}

		private void RetryStatusChanged(LoadingStatus? status, IRetryView retryView, IRetryModel retryModel)
		{
			StatusChanged(status, retryView);
			// The retry control shows only in the Error status, and details are offered only when
			// the model has error text to show.
			retryView.ChangeRetryVisibility(status == LoadingStatus.Error, retryModel.LastErrorDetails != null);
		}

		private void StatusChanged(LoadingStatus? value, ILoadView loadView)
		{
			// The loader shows only while Loading; any other status, including null, hides it.
			loadView.ChangeLoaderVisibility(value == LoadingStatus.Loading);
		}
	}
}
