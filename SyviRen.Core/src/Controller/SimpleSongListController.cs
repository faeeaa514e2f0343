/*
 * Shows a section's songs as a plain list, titled with the section's label. ListTitle and
 * SectionItems pass straight through to the model, and the title is also used as the page header.
 */
using System.Collections.Generic;
using Communication.Galaxie.Model;
using SyviRen.Core.Model;

namespace SyviRen.Core.Controller
{
    /// <summary>
    /// A home section's songs shown as a plain song list under the section's title.
    /// </summary>
    public class SimpleSongListController : ListBaseController<SimpleSongListModel, IListBaseView>
    {
        public SimpleSongListController(SimpleSongListModel model, IListBaseView viewHolder, ListBaseControllerParams constructorParams)
            : base(model, viewHolder, constructorParams)
        {
            PageID = "Page_SimpleSongList";
        }

        public string ListTitle
        {
            get => Model.ListTitle;
            set => Model.ListTitle = value;
        }

        /// <summary>
        /// The section's items, stored on the model, are the rows this list works from.
        /// </summary>
        public IList<SectionItem> SectionItems
        {
            get => Model.SectionItems;
            set => Model.SectionItems = value;
        }

        /// <summary>
        /// The page title is whatever ListTitle the model holds; it is copied to the header when
        /// the header is created.
        /// </summary>
        public override string Title => ListTitle;

        protected override void OnCreateHeaderComponents()
        {
            base.OnCreateHeaderComponents();
            HeaderComponents.Title = Title;
        }
    }
}
