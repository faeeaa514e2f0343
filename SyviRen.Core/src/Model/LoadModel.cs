/*
 * Tracks a loading status for a view model and keeps EnableCommand false only while that status is
 * Loading.
 */
using System;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.ViewModel;

namespace SyviRen.Core.Model
{
	public abstract class LoadModel : Cyrodor.UI.Core.API.ViewModel.Model, ILoadModel
	{
		private LoadingStatus status;

		public virtual LoadingStatus Status
		{
			get
			{
				return status;
			}
			protected set
			{
				if (value.Equals(status))
				{
					return;
				}

				status = value;
				// Runs before the notification, so listeners reading EnableCommand already see the
				// value for the new status.
				ResetEnableCommand();
				NotifyPropertyChanged(nameof(Status));
			}
		}

		internal LoadModel (IUIThreadQueue uiThread) : base(uiThread)
		{
			status = LoadingStatus.Unsetted;
		}

		protected override void ResetEnableCommand ()
		{
			EnableCommand = Status != LoadingStatus.Loading;
		}
	}
}
