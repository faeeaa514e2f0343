/*
 * Derived controllers for song lists get their shared behaviour here. The constructor stores four
 * services from the parameter object. SetupView subscribes to the view's album-tap and menu
 * commands, and Dispose(true) removes the same handlers before disposing the base class. DoBinding
 * ties the model's item list to the visibility of the view's empty-list container.
 * OnCreateBehaviour adds a paging list behaviour. Derived controllers can override AlbumClicked
 * and ShowSongMenu to change what a tap or a menu request does.
 */
using System;
using System.Collections.Immutable;
using Communication.Galaxie.Model;
using SyviRen.Core.Behavior;
using SyviRen.Core.Navigation;
using SyviRen.Core.Player;
using SyviRen.Core.Popup;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.ViewModel;

namespace SyviRen.Core.Controller
{
    /// <summary>
    /// Base for paged song lists: fills the view from the model's items, pages as the user
    /// scrolls, queues a song when its album art is tapped and opens the song menu.
    /// </summary>
    public abstract class ListBaseController<TModel, TViewHolder> : SKController<TModel, TViewHolder>
        where TModel : class, IModel, IListable<ICellModel>
        where TViewHolder : class, IListBaseView
    {
        protected ListBaseController(TModel model, TViewHolder viewHolder, ListBaseControllerParams constructorParams)
            : base(model, viewHolder, constructorParams)
        {
            // Each service is stored as InstanceHolder.Hold returns it, not as passed in.
            FlowNavigationHelper = InstanceHolder.Hold(constructorParams.FlowNavigationHelper);
            SingManager = InstanceHolder.Hold(constructorParams.SingManager);
            PopupMenuBuilder = InstanceHolder.Hold(constructorParams.PopupMenuBuilder);
            ContextualMenuHelper = InstanceHolder.Hold(constructorParams.ContextualMenuHelper);
        }

        public TabMenuController TabMenuController { get; set; }

        protected IContextualMenuHelper ContextualMenuHelper { get; }

        protected IFlowNavigationHelper FlowNavigationHelper { get; }

        protected IPopupMenuBuilder PopupMenuBuilder { get; }

        protected ISingManager SingManager { get; }

        protected override void Dispose(bool disposing)
        {
            // Removing these handlers matches the subscriptions made in SetupView; without this
            // step the view would still call AlbumClicked and ShowSongMenu on a disposed
            // controller.
            if (disposing)
            {
                ViewHolder.AlbumClickCommand -= AlbumClicked;
                ViewHolder.ShowMenuCommand -= ShowSongMenu;
            }

            base.Dispose(disposing);
        }

        protected override void DoBinding(Binding bindingView)
        {
            base.DoBinding(bindingView);
            // The empty-list message shows only once a list has arrived and holds no item.
            bindingView.Bind<IListable<ICellModel>, IImmutableList<ICellModel>>(m => m.ItemList,
                (oldValue, value) => ViewHolder.SetEmptyListContainerVisibility(value != null && value.Count == 0));
        }

        protected override void OnCreateBehaviour()
        {
            base.OnCreateBehaviour();
            // The view holder is passed as both constructor arguments, and paging is switched on
            // so further items load as the list scrolls.
            AddBehaviour(new SKListBehavior(ViewHolder, ViewHolder) { EnablePaging = true });
        }

        protected override void SetupView()
        {
            base.SetupView();
            ViewHolder.AlbumClickCommand += AlbumClicked;
            ViewHolder.ShowMenuCommand += ShowSongMenu;
        }

        protected virtual void AlbumClicked(KaraokeSong karaokeSong, Action actionOnSuccess)
        {
            // Passes the song and the success callback to the sing manager unchanged; the callback
            // runs only if the manager calls it.
            SingManager.SingLast(karaokeSong, actionOnSuccess);
        }

        protected virtual void ShowSongMenu(KaraokeSong karaokeSong, IAnchor anchor)
        {
            // The menu items are built for this song. The last argument, if the helper invokes it,
            // starts the subscription flow logged under this page's PageID.
            ContextualMenuHelper.ShowSongPopup(PopupMenuBuilder.GetKaraokeSongMenuItems(karaokeSong), anchor, karaokeSong,
                () => FlowNavigationHelper.StartSubscriptionFlowWithLog(PageID));
        }
    }
}
