/*
 * Abstract base for song list pages backed directly by a PaginatedSongListModel, with the view
 * holder type left to subclasses. Its one change to the shared behaviour is putting the
 * controller's brand-dependent Title into the header.
 */
using SyviRen.Communication.API;
using SyviRen.Core.API;
using SyviRen.UI.Core.API.Model;
using SyviRen.UI.Core.Implementation;

namespace SyviRen.UI.Core.API.Controller
{
    public abstract class PaginatedSongListController<TViewHolder> :
        SongListBaseController<PaginatedSongListModel, TViewHolder>
        where TViewHolder : class, ISongListBaseView
    {
        protected PaginatedSongListController(PaginatedSongListModel model, TViewHolder viewHolder,
                                    ICommandManager commandManager,
                                    IPopupMenuBuilder popupMenuBuilder, IContextualMenuHelper contextualMenuHelper, ILogEvents logEvents) :
            base(model, viewHolder, commandManager, popupMenuBuilder, contextualMenuHelper,logEvents)
        {
        }

        protected override void OnCreateHeaderComponents()
        {
            base.OnCreateHeaderComponents();
            // Title comes from the Section label, so a controller whose Section is still null
            // shows an empty header title.
            HeaderComponents.Title = Title;
        }

        /// <summary>
        /// Empty because the shared list behaviours already do all the view work for this family of
        /// pages.
        /// </summary>
        protected override void SetupView()
        {
        }
    }
}
