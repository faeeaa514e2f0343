/*
 * Shared base for pages that show a paginated list of karaoke songs. A paging ListBehavior draws
 * the list, and a LoadingBehavior is added alongside it. Each row is a KaraokeSongCellController
 * of fixed height. Tapping a row's album calls the overridable AlbumClickedAction, which queues
 * the song through the command manager and plays a toast on that row when it succeeds. A row's
 * menu opens a song popup whose subscribe callback logs "PressSubscribe" tagged with the
 * subclass's PageID and then opens the subscription page.
 */
using SyviRen.Communication.API;
using SyviRen.Communication.API.Model;
using SyviRen.Core.API;
using SyviRen.Core.API.Model;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Controller.CellController;
using SyviRen.UI.Core.API.Model;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using SyviRen.UI.Core.Implementation;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.List;
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Utils;
using System;
using System.Collections.Generic;

namespace SyviRen.UI.Core.API.Controller
{
    public abstract class SongListBaseController<TModel, TViewHolder> : SKController<TModel, TViewHolder> where TModel : PaginatedSongListModel
        where TViewHolder : class, ISongListBaseView
    {
        private readonly ICommandManager commandManager;
        private readonly ILogEvents logEvents;

        /// <summary>
        /// For a Section labelled "Pop Hits", UMIX shows "Pop Hits" and every other brand shows
        /// "POP HITS".
        /// </summary>
        public override string Title
        {
            get
            {
                // UMIX keeps the label's casing and other brands show it upper-cased. Section is
                // null-guarded, and so is Label before ToUpper on the non-UMIX path.
                return AppType.Brand == AppBrand.UMIX 
                       ? Section?.Label?? "" 
                       : Section?.Label?.ToUpper() ?? "";
            }
        }

        /// <summary>
        /// Write-only: the value goes straight onto the model. The cast always succeeds because
        /// TModel is constrained to PaginatedSongListModel.
        /// </summary>
        public PaginatedListCore PreloadedList { set => ((PaginatedSongListModel) Model).PreloadedList = value; }
        /// <summary>
        /// Read by Title, so it must be set before the header is built to get a non-empty title.
        /// </summary>
        public Section Section { get; set; }
        public TabMenuController TabMenuController { get; set; }
        protected IContextualMenuHelper ContextualMenuHelper { get; }
        protected IPopupMenuBuilder PopupMenuBuilder { get; }

        protected SongListBaseController(TModel model, TViewHolder viewHolder,
                                        ICommandManager commandManager,
                                        IPopupMenuBuilder popupMenuBuilder, IContextualMenuHelper contextualMenuHelper,
                                        ILogEvents logEvents) : base(model, viewHolder)
        {
            this.commandManager = InstanceHolder.Hold(commandManager);
            PopupMenuBuilder = InstanceHolder.Hold(popupMenuBuilder);
            ContextualMenuHelper = InstanceHolder.Hold(contextualMenuHelper);
            this.logEvents = InstanceHolder.Hold(logEvents);
        }

        /// <summary>
        /// Virtual so subclasses can change what an album tap does. The default queues the song
        /// with SingLast and hands on the success callback.
        /// </summary>
        protected virtual void AlbumClickedAction(KaraokeSong karaokeSong, Action actionOnSuccess)
        {
            commandManager.SingLast(karaokeSong, actionOnSuccess);
        }

        /// <summary>
        /// The callback passed last to the popup logs the subscribe press, using the page's PageID
        /// as Source, before it navigates to the subscription page.
        /// </summary>
        protected virtual void ShowSongMenu(KaraokeSong karaokeSong, IUIElement anchor)
        {
            ContextualMenuHelper.ShowSongPopup(PopupMenuBuilder.GetKaraokeSongMenuItems(karaokeSong), anchor, karaokeSong,
                () =>
                {
                    var parameterPairs = new LogEventStringItem("Source", PageID);
                    logEvents.MakeSimpleLogEvent("PressSubscribe", new List<ILogEventItem>{parameterPairs});
                    commandManager.NavigateToSubscriptionPage();
                }
            );
        }

        /// <summary>
        /// Empty so that subclasses calling base.DoBinding add their own bindings on top of
        /// nothing.
        /// </summary>
        protected override void DoBinding(Binding bindingView) {}

        protected override void OnCreateBehaviour()
        {
            var listAdapter = new ListAdapter(CreateCell, GetCellHeight);

            // Paging is switched on so the list can keep loading further pages. The list element
            // comes from the view holder, which must supply SongListElement.
            var behaviour = new ListBehavior(ViewHolder.SongListElement, listAdapter) { EnablePaging = true };
            AddBehaviour(new LoadingBehavior(View, SongListColors.GetInstance().LoadingStyle));
            AddBehaviour(behaviour);
        }

        /// <summary>
        /// Every row gets the same height whatever its model holds.
        /// </summary>
        private static float GetCellHeight(ICellModel cellModel)
        {
            return Dimensions.SONGQUEUE_CELL_HEIGHT;
        }

        private ICellController CreateCell(ICellModel cellModel)
        {
            // A fresh cell controller is built for each request, in the light theme and without
            // the current-song indicator.
            var cellController = new KaraokeSongCellController
            {
                ColorTheme = ColorTheme.Light,
                ShowCurrentSongIndicator = false,
                ShowSongMenu = ShowSongMenu,
            };

            // The lambda captures this cellController, so the toast plays on the row that was
            // tapped and not on another one.
            Action actionOnSuccess = () =>
            {
                cellController.StartToastFeedbackAnimation(Strings.SongQueuedFeedback);
            };

            // Going through the virtual method means subclass overrides also apply to taps coming
            // from cells.
            cellController.AlbumClickedAction = karaokeSong => { AlbumClickedAction(karaokeSong, actionOnSuccess); };

            return cellController;
        }
    }
}
