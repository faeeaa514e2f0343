/*
 * History list model that can also clear the history on the server. ClearHistory and GetHistory
 * both run on the UI thread, cancel their own earlier request, and set Loading only while the new
 * promise is unresolved. A failed clear shows a non-dismissible dialog whose Retry button reloads
 * the history. A successful clear empties PaginatedList unless the model has been disposed.
 */
using SyviRen.Core.Accounts;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.UI.Core.API.Model;

namespace SyviRen.Core.Model
{
	public class MyHistoryModel : PaginatedSongListModel
	{
		private readonly IDialogPresenter dialogPresenter;
		private Promise<CyrodorVoid, Communication.Galaxie.Model.Error> clearHistoryPromise;
		private Promise<PaginatedListCore, Communication.Galaxie.Model.Error> historyPromise;

		public MyHistoryModel (IUIThreadQueue uiThread, IRemoteQuery remoteQuery, IAccount account, IDialogPresenter dialogPresenter)
			: base(uiThread, remoteQuery, account)
		{
			this.dialogPresenter = InstanceHolder.Hold<IDialogPresenter>(dialogPresenter);
		}

		public void ClearHistory ()
		{
			UIThread.Post(() =>
			{
				clearHistoryPromise?.Cancel();

				clearHistoryPromise = RemoteQuery.ClearHistory();
				clearHistoryPromise.OnThen += OnClearHistoryDone;
				clearHistoryPromise.OnOtherwise += (Communication.Galaxie.Model.Error error) =>
				{
					OnServerError();
				};

				if (!clearHistoryPromise.IsResolved())
				{
					Status = LoadingStatus.Loading;
				}

			});
		}

		public override void ResumeTransitionComplete ()
		{
			// A preloaded list is used once, on a resume where nothing has been loaded yet. Every
			// other resume fetches the history again.
			if (PaginatedList == null && PreloadedList != null)
			{
				ParseItems(PreloadedList);
				PreloadedList = null;
				Status = LoadingStatus.Done;
			}
			else
			{
				GetHistory();
			}
		}

		private void GetHistory ()
		{
			UIThread.Post(() =>
			{
				historyPromise?.Cancel();

				historyPromise = RemoteQuery.GetHistory();
				historyPromise.OnThen += ParseItems;
				historyPromise.OnOtherwise += SetErrorStatus;

				if (!historyPromise.IsResolved())
				{
					Status = LoadingStatus.Loading;
				}
			});
		}

		private void OnClearHistoryDone (CyrodorVoid obj)
		{
			// Ignores a clear response that arrives after disposal.
			if (!IsDisposed)
			{
				PaginatedList = null;
				Status = LoadingStatus.Done;
			}
		}

		private void OnServerError ()
		{
			// The OK button has no action. Either way, Status is set to Done so the loading state
			// ends behind the dialog.
			DialogButton yesButton = new DialogButton(Resources.Strings.Retry, DialogButtonStyle.Important, GetHistory);
			DialogButton noButton = new DialogButton(Resources.Strings.OKLabel, DialogButtonStyle.Cancel, null);
			StyledDialogBuilder builder = new StyledDialogBuilder();
			builder.SetTitle(Resources.Strings.Error).SetMessage(Resources.Strings.GenericErrorMessage).AddButtons(yesButton, noButton).SetIsDismissible(false);
			dialogPresenter.Show(builder.Build());
			Status = LoadingStatus.Done;
		}
	}
}
