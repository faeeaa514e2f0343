/*
 * Binds each Section of PageCollection to one horizontal row: song sections get a song row and
 * link sections a link row, with the SectionType value serving as the view type. GetView builds a
 * CategoryView with its own inner delegate and a shared item pool. UpdateView records the view in
 * viewList under its position, stores that position on both the view and the section, hooks the
 * section's ReloadAction to UpdateSection and calls Reload. UpdateSection then uses the section's
 * Position to find the view again and refresh its title and inner collection. PageCollection must
 * be set before any binding.
 */
using System;
using Communication.Galaxie.Model;
using SyviRen.Core.Component;
using SyviRen.Core.Values;
using SyviRen.Core.View.HomeCollectionViews;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Delegate
{
    /// <summary>
    /// Adapter that populates a collection view with the Karaoke and Discovery sections.
    /// </summary>
    public class MyKaraokeCollectionDelegate : BaseCollectionDelegate
    {
        /// <summary>
        /// Handed to every song row delegate created in GetView, and each of those delegates
        /// subscribes to its FavoriteChanged event.
        /// </summary>
        private readonly IFavoriteManager favoriteManager;
        /// <summary>
        /// Item views of all song rows are drawn from this one pool, so they are recycled across
        /// rows.
        /// </summary>
        private readonly ICollectionElementViewPool karaokeSongViewPool;
        /// <summary>
        /// Link rows use this separate pool, so link item views are never handed to a song row.
        /// </summary>
        private readonly ICollectionElementViewPool sectionViewPool;

        /// <summary>
        /// Starts with 20 positions and grows when a page has more sections.
        /// </summary>
        private ISectionView[] viewList = new ISectionView[MAX_SECTION];

        /// <summary>
        /// Only the starting size of viewList; UpdateView grows the array past it.
        /// </summary>
        private const int MAX_SECTION = 20;

        public override int ItemViewTypeCount { get; } = 6;

        public MyKaraokeCollectionDelegate(IFavoriteManager favoriteManager, IViewPoolFactory viewPoolFactory)
        {
            // viewPoolFactory is not null-checked, so a null factory throws on first use below.
            this.favoriteManager = favoriteManager ?? throw new ArgumentNullException(nameof(favoriteManager));

            karaokeSongViewPool = viewPoolFactory.CreateCollectionElementViewPool();

            sectionViewPool = viewPoolFactory.CreateCollectionElementViewPool();
        }

        /// <summary>
        /// Gives 0 when PageCollection or its SectionList is null.
        /// </summary>
        public override int Count => PageCollection?.SectionList?.Count ?? 0;

        /// <summary>
        /// Copied into each song row's delegate when GetView creates it, so assigning it later
        /// reaches only rows created afterwards; that delegate invokes it without a null check.
        /// </summary>
        public Func<bool> IsSubscribed { get; set; }

        public PageCollection PageCollection { get; set; }

        public Action<LinkItem> NavigateToLink { get; set; }

        /// <summary>
        /// Read at tap time by the title click, but copied at creation into the song row delegate
        /// for its last tile.
        /// </summary>
        public Action<Section> NavigateToPaginatedSongList { get; set; }

        public Action<KaraokeSong, IAnchor> ShowSongMenu { get; set; }

        public Action<KaraokeSong, Action> SingLast { get; set; }

        public Action<KaraokeSong, Action> SingNow { get; set; }

        /// <summary>
        /// Read on each link title click and invoked only when set.
        /// </summary>
        public Action<Section> OnSectionNavigate { get; set; }

        public override CollectionItemLayoutParams GetItemLayoutParams(int itemViewType)
        {
            // Stays null for any section type other than the two cases below.
            CollectionItemLayoutParams layoutParams = null;

            var sectionType = (SectionType)itemViewType;

            // Unlike the home page there is no hero banner type, so any other type gets null
            // layout params.
            switch (sectionType)
            {
                case SectionType.KaraokeSong:
                    layoutParams = new CollectionItemLayoutParams
                    {
                        WidthMode = SizeMode.Wrap,
                        Height = Dimensions.SECTION_TITLE_HEIGHT + Dimensions.GetHomeSongIconSize(),
                    };
                    break;

                case SectionType.Link:
                    layoutParams = new CollectionItemLayoutParams
                    {
                        WidthMode = SizeMode.Wrap,
                        Height = Dimensions.SECTION_TITLE_HEIGHT + Dimensions.GetHomeIconSize(),
                    };
                    break;
            }

            return layoutParams;
        }

        public override int GetItemViewType(int position)
        {
            // Indexes PageCollection without a null check, so it throws if PageCollection is
            // unset.
            return (int)PageCollection.SectionList[position].SectionType;
        }

        public override IUIElement GetView(int itemViewType)
        {
            // Any section type other than the two cases below leaves the view null.
            IUIElement view = null;

            var sectionType = (SectionType)itemViewType;

            switch (sectionType)
            {
                case SectionType.KaraokeSong:

                    view = new CategoryView();

                    var sectionKaraokeView = (CategoryView)view;

                    // The inner collection must exist before its delegate and pool are assigned
                    // below.
                    sectionKaraokeView.CreateView(Dimensions.GetHomeSongIconSize());

                    // Only this page passes NavigateToSongList, so the last custom tile here opens
                    // the paginated song list.
                    sectionKaraokeView.CategoryCollection.CollectionDelegate = new KaraokeSongSectionDelegate(favoriteManager)
                    {
                        ShowSongMenu = ShowSongMenu,
                        SingLast = SingLast,
                        IsSubscribed = IsSubscribed,
                        NavigateToSongList = NavigateToPaginatedSongList,
                    };

                    sectionKaraokeView.CategoryCollection.ShareViewPool(karaokeSongViewPool);

                    break;

                case SectionType.Link:

                    view = new CategoryView();

                    var sectionLinkView = (CategoryView)view;

                    sectionLinkView.CreateView(Dimensions.GetHomeIconSize());

                    sectionLinkView.CategoryCollection.CollectionDelegate = new SectionLinkItemDelegate
                    {
                        OnItemClicked = NavigateToLink,
                    };

                    sectionLinkView.CategoryCollection.ShareViewPool(sectionViewPool);

                    break;
            }

            return view;
        }

        public override void UpdateView(IUIElement view, int itemViewType, int position)
        {
            var sectionType = (SectionType)itemViewType;

            // Assumes the view came from GetView, since only those views are cast here.
            var typedView = (ISectionView)view;
            typedView.Position = position;
            // Grows to the larger of position + 1 and double the length: with length 20, position
            // 20 gives 40 slots, while position 100 gives 101.
            if (position >= viewList.Length)
            {
                Array.Resize(ref viewList, Math.Max(position + 1, viewList.Length * 2));
            }
            // Replaces any view stored earlier for this position; that older view now carries a
            // different Position, so UpdateSection no longer touches it.
            viewList[position] = typedView;

            switch (sectionType)
            {
                case SectionType.Link:

                    var categoryViewLinkDiscovery = (CategoryView)view;

                    var linkSection = PageCollection.SectionList[position];
                    // The section's Position is set here so UpdateSection can find this view in
                    // viewList.
                    linkSection.Position = position;

                    // The closure captures this section, and rebinding replaces it so the title
                    // opens the section now shown.
                    categoryViewLinkDiscovery.CategoryTitle.SetClickAction(() => OnSectionNavigationClicked(linkSection), true);

                    linkSection.ReloadAction = UpdateSection;

                    var sectionLinkItemDelegate = (SectionLinkItemDelegate)categoryViewLinkDiscovery.CategoryCollection.CollectionDelegate;

                    // Set before Reload so the inner collection reads this section and not the one
                    // from the view's previous binding.
                    sectionLinkItemDelegate.Section = linkSection;

                    linkSection.Reload();

                    break;

                case SectionType.KaraokeSong:

                    var categoryViewSong = (CategoryView)view;

                    var karaokeSongSection = PageCollection.SectionList[position];
                    // Same reason as for link sections: UpdateSection looks up viewList by this
                    // value.
                    karaokeSongSection.Position = position;

                    categoryViewSong.CategoryTitle.SetClickAction(() =>
                    {
                        // Invoked without a null check, so NavigateToPaginatedSongList must be set
                        // before the title is tapped.
                        NavigateToPaginatedSongList.Invoke(karaokeSongSection);
                    }, true);

                    karaokeSongSection.ReloadAction = UpdateSection;

                    // Relies on GetView having created this view with a
                    // KaraokeSongSectionDelegate.
                    var kSongDelegate = (KaraokeSongSectionDelegate)categoryViewSong.CategoryCollection.CollectionDelegate;

                    kSongDelegate.Section = karaokeSongSection;

                    // Reload must come after the ReloadAction and the delegate's Section are
                    // assigned, since it uses both.
                    karaokeSongSection.Reload();

                    break;
            }
        }

        private void OnSectionNavigationClicked(Section homeSection)
        {
            OnSectionNavigate?.Invoke(homeSection);
        }

        /// <summary>
        /// Example: a song section with 12 items and no flags gets "view more", since 12 &gt; 10,
        /// but a link section with 12 items gets it only when forced or truncated.
        /// </summary>
        private void UpdateSection(Section section)
        {
            // "View more" shows when forced, when items were truncated, or when a song section has
            // more than 10 items; the force-invisible flag overrides all of these.
            var viewMoreVisibility = (section.IsForceAlwaysVisible
                                      || section.ItemsTruncated
                                      || section.SectionType == SectionType.KaraokeSong && section.SectionItems.Count > 10)
                                     && !section.IsForceAlwaysInvisible;

            // If the slot is still null or an exception is thrown here, it is caught and ignored,
            // so that reload changes nothing on screen.
            try
            {
                var view = (CategoryView) viewList[section.Position];

                // The view may have been recycled to another position since binding; then it is
                // left alone.
                if (view.Position == section.Position)
                {
                    var titleView = view.CategoryTitle;

                    // A null LinkLabel is shown as an empty string.
                    titleView.Title = section.Label.ToUpper();
                    titleView.EnableClick = viewMoreVisibility;
                    titleView.ShowViewMore = viewMoreVisibility;
                    titleView.ViewMore = section.LinkLabel ?? "";

                    // Rebuilds the row's items from the Section that UpdateView gave its delegate.
                    view.CategoryCollection.Reload();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
