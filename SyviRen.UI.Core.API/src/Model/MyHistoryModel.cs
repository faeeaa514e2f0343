/*
 * Shows the user's song history as a paginated list and lets the user clear it on the server. When
 * the view resumes and no list has been loaded yet, a preloaded list is used once; otherwise
 * history is fetched again. Clearing and fetching each keep their own promise, and each cancels
 * its earlier request before starting a new one. A failed clear opens a dialog whose retry button
 * fetches the history.
 */
using Communication.Galaxie.Model;

using SyviRen.Core.API;
using SyviRen.Core.API.Model;
using SyviRen.UI.Core.API.Model.CellModel;
using SyviRen.UI.Core.Implementation.Model;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Model
{
    ///<summary>
    /// Model for the List view.
    ///</summary>
    public class MyHistoryModel : PaginatedSongListModel
    {
        private readonly IDialogPresenter dialogPresenter;

        private Promise<CyrodorVoid, Error> clearHistoryPromise;
        private Promise<PaginatedListCore, Error> historyPromise;

        public MyHistoryModel(
            IUIThreadQueue uiThread,
            IRemoteQuery remoteQuery,
            IAccount account,
            IDialogPresenter dialogPresenter) : base(uiThread, remoteQuery, account)
        {
            this.dialogPresenter = this.InstanceHolder.Hold(dialogPresenter);
        }

        public void ClearHistory()
        {
            this.UIThread.Post(() =>
            {
                this.clearHistoryPromise?.Cancel();
                // Handlers are attached right after the request starts, on the UI thread, the same
                // thread that later reads Status.
                this.clearHistoryPromise = this.RemoteQuery.ClearHistory();
                this.clearHistoryPromise.OnThen += this.OnClearHistoryDone;
                this.clearHistoryPromise.OnOtherwise += _ => this.OnServerError();

                // Loading is set only while the request is still pending, so a result that has
                // already arrived is not followed by a loading state.
                if (!this.clearHistoryPromise.IsResolved())
                {
                    this.Status = LoadingStatus.Loading;
                }
            });
        }

        public override void ResumeTransitionComplete()
        {
            // The preloaded list is consumed once and then dropped, so later resumes always fetch
            // from the server.
            if (this.PaginatedList == null
                && this.PreloadedList != null)
            {
                this.ParseItems(this.PreloadedList);
                this.PreloadedList = null;
                this.Status = LoadingStatus.Done;
            }
            else
            {
                this.GetHistory();
            }
        }

        private void GetHistory()
        {
            this.UIThread.Post(() =>
            {
                this.historyPromise?.Cancel();
                this.historyPromise = this.RemoteQuery.GetHistory();
                this.historyPromise.OnThen += this.ParseItems;
                this.historyPromise.OnOtherwise += this.SetErrorStatus;

                if (!this.historyPromise.IsResolved())
                {
                    this.Status = LoadingStatus.Loading;
                }
            });
        }

        private void OnClearHistoryDone(CyrodorVoid obj)
        {
            if (this.IsDisposed)
            {
                return;
            }

            // Dropping the list shows the history as empty without another fetch.
            this.PaginatedList = null;
            this.Status = LoadingStatus.Done;
        }

        private void OnServerError()
        {
            DialogButton retryButton = new DialogButton(
                Strings.Retry,
                DialogButtonStyle.Normal,
                this.GetHistory);

            DialogButton cancelButton = new DialogButton(
                Strings.OKLabel,
                DialogButtonStyle.Normal,
            null);

            SystemDialogBuilder builder = new SystemDialogBuilder()
                .SetTitle(Strings.Error)
                .SetMessage(Strings.GenericErrorMessage)
                .AddButtons(retryButton, cancelButton);

            this.dialogPresenter.Show(builder.Build());
            // Ends the loading state even though the dialog replaces the normal error status.
            this.Status = LoadingStatus.Done;
        }
    }
}
