/*
 * Drives the home page collection with one row per Section of PageCollection.SectionList, using
 * each section's SectionType as the view type. GetView builds a hero banner pager, a link row or a
 * karaoke song row, and gives each row its own nested delegate, copying the callback properties
 * into that delegate when the view is built. UpdateView then binds the row to its section, records
 * the view in viewList by position and sets the section's ReloadAction. For link and karaoke rows
 * that action is UpdateSection, which looks the view up again in viewList and refreshes its title
 * and nested collection.
 */
using System;
using Communication.Galaxie.Model;
using SyviRen.Core.Component;
using SyviRen.Core.Constants;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.View.HomeCollectionViews;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Delegate
{
    public class HomeCollectionDelegate : BaseCollectionDelegate
    {
        private readonly IFavoriteManager favoriteManager;
        /// <summary>
        /// Both pools are created in the constructor. Every link row's inner collection shares this
        /// one pool, and every karaoke row shares karaokeSongViewPool.
        /// </summary>
        private readonly ICollectionElementViewPool homeSectionNavigationViewPool;
        private readonly ICollectionElementViewPool karaokeSongViewPool;
        private readonly IViewPoolFactory viewPoolFactory;

        /// <summary>
        /// Holds the last view bound to each section position, which UpdateSection reads back.
        /// Positions must stay below MAX_SECTION (200).
        /// </summary>
        private readonly ISectionView[] viewList = new ISectionView[MAX_SECTION];

        private const int MAX_SECTION = 200;

        public override int ItemViewTypeCount { get; } = 6;

        /// <summary>
        /// Holds the hero banner view most recently created or bound. The hero banner ReloadAction
        /// reads this field when it runs, not the view that was current at binding time.
        /// </summary>
        private HeroBannerView heroBannerView;

        public HomeCollectionDelegate(IFavoriteManager favoriteManager, IViewPoolFactory viewPoolFactory)
        {
            this.favoriteManager = favoriteManager ?? throw new ArgumentNullException(nameof(favoriteManager));
            this.viewPoolFactory = viewPoolFactory ?? throw new ArgumentNullException(nameof(viewPoolFactory));
            homeSectionNavigationViewPool = viewPoolFactory.CreateCollectionElementViewPool();
            karaokeSongViewPool = viewPoolFactory.CreateCollectionElementViewPool();
        }

        /// <summary>
        /// A null PageCollection or a null SectionList counts as zero rows.
        /// </summary>
        public override int Count => PageCollection?.SectionList?.Count ?? 0;

        public PageCollection PageCollection { get; set; }

        public Func<bool> IsSubscribed { get; set; }

        public Action<Section> NavigateToSimpleSongList { get; set; }

        public Action<HeroBannerItem> OnHeroBannerNavigate { get; set; }

        public Action<LinkItem> OnLinkClicked { get; set; }

        public Action<Section> OnSectionNavigate { get; set; }

        public Action<KaraokeSong, IAnchor> ShowSongMenu { get; set; }

        public Action<KaraokeSong, Action> SingLast { get; set; }

        public Action<KaraokeSong, Action> SingNow { get; set; }

        public override CollectionItemLayoutParams GetItemLayoutParams(int itemViewType)
        {
            CollectionItemLayoutParams layoutParams = null;

            var sectionType = (SectionType)itemViewType;

            switch (sectionType)
            {
                case SectionType.HeroBanner:
                    layoutParams = new CollectionItemLayoutParams
                    {
                        WidthMode = SizeMode.Wrap,
                        Height = DeviceUtils.IsTablet ? Dimensions.SHOWCASE_TABLET_HEIGHT : DefaultStyles.ScreenShorterSide * 9 / 16,
                    };
                    break;

                case SectionType.Link:
                    layoutParams = new CollectionItemLayoutParams
                    {
                        WidthMode = SizeMode.Wrap,
                        Height = Dimensions.SECTION_TITLE_HEIGHT + Dimensions.GetHomeIconSize(),
                    };
                    break;

                case SectionType.KaraokeSong:
                    layoutParams = new CollectionItemLayoutParams
                    {
                        WidthMode = SizeMode.Wrap,
                        Height = Dimensions.SECTION_TITLE_HEIGHT + Dimensions.GetHomeSongIconSize(),
                    };
                    break;
            }

            // Section types without a case return null layout params.
            return layoutParams;
        }

        public override int GetItemViewType(int position)
        {
            // The SectionType enum value is the view type id that GetView and GetItemLayoutParams
            // cast back.
            return (int)PageCollection.SectionList[position].SectionType;
        }

        public override IUIElement GetView(int itemViewType)
        {
            IUIElement view = null;

            var sectionType = (SectionType)itemViewType;

            switch (sectionType)
            {
                case SectionType.HeroBanner:
                    view = new HeroBannerView();

                    heroBannerView = (HeroBannerView) view;

                    heroBannerView.CreateView();

                    // OnHeroBannerNavigate is copied here, so it must be assigned before the view
                    // is created; later changes to it do not reach this delegate.
                    heroBannerView.HeroBannerPager.CollectionDelegate = new HeroBannerDelegate
                    {
                        OnNavigate = OnHeroBannerNavigate,
                    };
                    break;

                case SectionType.Link:
                    view = new CategoryView
                    {
                        WidthMode = SizeMode.Wrap,
                        HeightMode = SizeMode.Wrap,
                    };

                    var sectionLinkView = (CategoryView)view;

                    sectionLinkView.CreateView(Dimensions.GetHomeIconSize());

                    // OnLinkClicked is likewise copied when the view is created.
                    sectionLinkView.CategoryCollection.CollectionDelegate = new SectionLinkItemDelegate
                    {
                        OnItemClicked = OnLinkClicked,
                    };

                    sectionLinkView.CategoryCollection.ShareViewPool(homeSectionNavigationViewPool);

                    break;

                case SectionType.KaraokeSong:
                    view = new CategoryView();

                    var sectionKaraokeView = (CategoryView)view;

                    sectionKaraokeView.CreateView(Dimensions.GetHomeSongIconSize());

                    // ShowSongMenu, SingLast and IsSubscribed are copied now, so they must be set
                    // before this row is created.
                    sectionKaraokeView.CategoryCollection.CollectionDelegate = new KaraokeSongSectionDelegate(favoriteManager)
                    {
                        ShowSongMenu = ShowSongMenu,
                        SingLast = SingLast,
                        IsSubscribed = IsSubscribed,
                    };

                    sectionKaraokeView.CategoryCollection.ShareViewPool(karaokeSongViewPool);

                    break;
            }

            return view;
        }

        public override void UpdateView(IUIElement view, int itemViewType, int position)
        {
            var sectionType = (SectionType)itemViewType;

            var typedView = (ISectionView)view;
            typedView.Position = position;
            // Storing the view under its position lets UpdateSection find it later through
            // section.Position.
            viewList[position] = typedView;

            switch (sectionType)
            {
                case SectionType.HeroBanner:
                    heroBannerView = (HeroBannerView) view;

                    var heroBannerDelegate = (HeroBannerDelegate) heroBannerView.HeroBannerPager.CollectionDelegate;

                    var banner = PageCollection.SectionList[position];

                    // Reloading the banner rebuilds the page indicator for the current item count
                    // and then reloads the pager.
                    banner.ReloadAction = section =>
                    {
                        heroBannerView.PopulatePagerIndicator(section.SectionItems.Count);

                        heroBannerView.HeroBannerPager.Reload();
                    };

                    // The section is handed to the pager delegate before Reload is called on it.
                    heroBannerDelegate.Section = banner;

                    banner.Reload();
                    break;
                case SectionType.Link:

                    var categoryViewLinkDiscovery = (CategoryView)view;

                    var linkSection = PageCollection.SectionList[position];

                    // Tapping a link row's title goes to OnSectionNavigate; a null handler does
                    // nothing.
                    categoryViewLinkDiscovery.CategoryTitle.SetClickAction(() => OnSectionNavigationClicked(linkSection), true);

                    linkSection.ReloadAction = UpdateSection;

                    var sectionLinkItemDelegate = (SectionLinkItemDelegate)categoryViewLinkDiscovery.CategoryCollection.CollectionDelegate;

                    sectionLinkItemDelegate.Section = linkSection;

                    linkSection.Reload();

                    break;
                case SectionType.KaraokeSong:

                    var categoryViewSong = (CategoryView)view;

                    var karaokeSongSection = PageCollection.SectionList[position];

                    categoryViewSong.CategoryTitle.SetClickAction(() =>
                    {
                        // This call has no null check, so NavigateToSimpleSongList must be set
                        // before a karaoke title is tapped.
                        NavigateToSimpleSongList.Invoke(karaokeSongSection);
                    }, true);

                    karaokeSongSection.ReloadAction = UpdateSection;

                    var kSongDelegate = (KaraokeSongSectionDelegate)categoryViewSong.CategoryCollection.CollectionDelegate;

                    kSongDelegate.Section = karaokeSongSection;

                    karaokeSongSection.Reload();

                    break;
            }
        }

        private void OnSectionNavigationClicked(Section homeSection)
        {
            OnSectionNavigate?.Invoke(homeSection);
        }

        private void UpdateSection(Section section)
        {
            // Because && binds tighter than ||, view-more shows when the section is forced
            // visible, is truncated, or is a karaoke section with more than 10 items (its inner
            // row shows at most 10). It never shows when the section is forced invisible. For
            // example, a karaoke section of 12 items with no flags gives true.
            var viewMoreVisibility = (section.IsForceAlwaysVisible
                                     || section.ItemsTruncated
                                     || section.SectionType == SectionType.KaraokeSong && section.SectionItems.Count > 10)
                                     && !section.IsForceAlwaysInvisible;

            // Any exception during the refresh, such as a failed cast or a null Label, is caught
            // and ignored, so it does not escape the ReloadAction.
            try
            {
                var view = (CategoryView) viewList[section.Position];

                // If UpdateView has since bound this view to another position, its Position no
                // longer matches and the refresh is skipped.
                if (view.Position == section.Position)
                {
                    var titleView = view.CategoryTitle;

                    titleView.Title = section.Label.ToUpper();
                    titleView.EnableClick = viewMoreVisibility;
                    titleView.ShowViewMore = viewMoreVisibility;
                    // A null LinkLabel shows as empty text.
                    titleView.ViewMore = section.LinkLabel ?? "";

                    view.CategoryCollection.Reload();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
