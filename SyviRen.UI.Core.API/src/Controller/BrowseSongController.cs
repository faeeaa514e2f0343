/*
 * Drives a song list page for a browse selection. It reuses the shared song list controller and
 * keeps three filter strings (era, genre, language) that read and write straight through to the
 * model. When the bound model's SKListItem changes, it fills the page header, list title, optional
 * logo and, on the UMIX brand, the gradient from that item.
 */
using SyviRen.Communication.API;
using SyviRen.Communication.API.Model;
using SyviRen.Core.API;
using SyviRen.UI.Core.API.Model;
using SyviRen.UI.Core.Implementation;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Controller
{
    public class BrowseSongController : SongListBaseController<BrowseSongModel, IBrowseSongView>
    {
        public BrowseSongController(BrowseSongModel model, IBrowseSongView viewHolder, ICommandManager commandManager, IPopupMenuBuilder popupMenuBuilder, IContextualMenuHelper contextualMenuHelper, ILogEvents logEvents) :
            base(model, viewHolder, commandManager, popupMenuBuilder, contextualMenuHelper, logEvents)
        {
            // PageID is sent as the "Source" value of the subscribe log event that the base
            // controller raises from the song menu.
            PageID = "Page_BrowseSongList";
        }

        public string EraFilter
        {
            set => Model.EraFilter = value;
            get => Model.EraFilter;
        }

        public string GenreFilter
        {
            set => Model.GenreFilter = value;
            get => Model.GenreFilter;
        }

        public string LanguageFilter
        {
            set => Model.LanguageFilter = value;
            get => Model.LanguageFilter;
        }

        protected override void DoBinding(Binding bindingView)
        {
            base.DoBinding(bindingView);
            // The base DoBinding binds nothing, so this is the only property binding for the page,
            // and OnSKItemReceived runs each time SKListItem changes.
            bindingView.Bind(nameof(Model.SKListItem), OnSKItemReceived);
        }

        protected override void SetupView()
        {
        }

        private void OnSKItemReceived()
        {
            // The binding can fire while no item is set, so a null item leaves the header and
            // titles as they were.
            if (Model.SKListItem == null)
            {
                return;
            }

            NavigationController.Header.SetTitle(Model.SKListItem.Name, false);
            HeaderComponents.Title = Model.SKListItem?.Name;
            ViewHolder.ListTitle.Text = Model.SKListItem.Name;
            // Without a header image, the logo keeps whatever image it already had.
            if (Model.SKListItem.HeaderImage != null)
            {
                ViewHolder.ListLogo.Image = Image.FromUrl(Model.SKListItem.HeaderImage);
            }

            // Other brands never touch the gradient container.
            if (AppType.Brand == AppBrand.UMIX)
            {
                ViewHolder.GradientContainer.GradientInfo = Model.SKListItem.Gradient;
            }
        }
    }
}
