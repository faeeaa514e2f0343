/*
 * Lays out the tablet tab menu as a vertical column of four tabs on the left, with the main
 * ViewContainer shifted right by the column width. A hidden stack holds the tab titles. A black
 * strip and a banner ad element sit at the bottom. CreateLayout builds everything and ends by
 * applying the current BannerAdVisibility. SetBannerAdVisibility does nothing until
 * BannerAdElement exists; after that it shows or hides both banner elements and reserves space for
 * them below ViewContainer.
 */
using System;
using Communication.Galaxie;
using SyviRen.Core.Component;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.View
{
    public class TabMenuTabletView : TabMenuBaseView
    {
        /// <summary>
        /// Padding above the ad. It is also added to the ad height when ViewContainer's bottom
        /// margin is reserved.
        /// </summary>
        private const int BANNER_AD_SPACING = 8;
        /// <summary>
        /// Height of each tab item. It is separate from Dimensions.TAB_HEIGHT, which sets the width
        /// of the tab column and the left margin of ViewContainer.
        /// </summary>
        private const int TAB_HEIGHT = 80;

        /// <summary>
        /// Black strip behind the ad. It is kept in a field so that SetBannerAdVisibility can
        /// toggle it together with the ad.
        /// </summary>
        private IUIElement bannerAdBackground;
        /// <summary>
        /// Rough pixel width of the longest tab title, computed in CreateLayout and added to each
        /// tab's width.
        /// </summary>
        private int maxTitleWidth;

        /// <summary>
        /// The 90 height matches the fixed height of the ad element and the strip, and the bottom
        /// margin reserved in SetBannerAdVisibility.
        /// </summary>
        public override Size BannerAdSize { get; protected set; } = new Size(728f, 90f);

        public TabMenuTabletView(ILayerService layerService, IUIThreadQueue uiThread) : base(layerService, uiThread)
        {
        }

        protected override void CreateLayout()
        {
            ITabMenuColors tabMenuColors = TabMenuColors.GetInstance();
            bool isCyrodorTypeApp = AppType.Brand == AppBrand.Cyrodor;

            View.BackgroundColor = tabMenuColors.TabletTabContainerBackground;

            // The left margin equals the tab column width, so content starts to the right of the
            // tabs.
            ViewContainer = new UIElementAbsoluteContainer {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
                MarginLeft = Dimensions.TAB_HEIGHT,
            };

            View.AddChild(ViewContainer);

            // Compares the four titles by character count, not by rendered width.
            int longestTitleLength = Math.Max(Strings.HomeTitle.Length, Math.Max(Strings.PlayerTitle.Length, Math.Max(Strings.SearchTitle.Length, Strings.MyKaraokeTitle.Length)));
            // Treats each character as wide as the font size. For example, a 10-character title
            // with a font size of 16 gives 160.
            maxTitleWidth = longestTitleLength * FontDimensions.TAB_MENU_ITEM_FONT;

            // The top margin equal to the header height starts the tabs below the header.
            TabContainer = new UIElementStackContainer {
                Width = Dimensions.TAB_HEIGHT,
                HeightMode = SizeMode.MatchParent,
                Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Vertical,
                HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Start,
                MarginTop = HeaderElement.Style.Height,
            };

            // Starts hidden. Its top margin matches TabContainer's, so each title can line up with
            // its tab.
            TabTitleContainer = new UIElementStackContainer {
                WidthMode = SizeMode.Wrap,
                BackgroundColor = tabMenuColors.TabletTabTitleContainerBackground,
                HeightMode = SizeMode.MatchParent,
                Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Vertical,
                PaddingRight = PaddingDimensions.SIDE_PADDING,
                Visibility = Visibility.Gone,
                MarginTop = HeaderElement.Style.Height
            };

            // Fills the whole view but starts hidden, so it takes no part in the layout at first.
            ShrinkTabContainerView = new UIElement {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
                Visibility = Visibility.Gone
            };

            // Full-width black strip, 90 high, anchored to the bottom.
            bannerAdBackground = new UIElement
            {
                Height = 90,
                WidthMode = SizeMode.MatchParent,
                BackgroundColor = Color.BLACK,
                VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.End,
                PaddingTop = BANNER_AD_SPACING
            };

            // Wraps its width and is centered, so the strip fills the space on either side of it.
            BannerAdElement = new BannerAdElement
            {
                Height = 90,
                WidthMode = SizeMode.Wrap,
                HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.Center,
                VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.End,
                PaddingTop = BANNER_AD_SPACING
            };

            // The banner strip is added after the tabs, and the ad element is added after the
            // strip.
            View.AddChild(ShrinkTabContainerView);
            View.AddChild(TabTitleContainer);
            View.AddChild(TabContainer);
            View.AddChild(bannerAdBackground);
            View.AddChild(BannerAdElement);

            // Each tab spans the column width plus the title estimate. For example, with a column
            // width of 80 and a title estimate of 160, each tab is 240 wide.
            HomeTab = new TabMenuItem
            {
                Width = Dimensions.TAB_HEIGHT + maxTitleWidth,
                Height = TAB_HEIGHT,
                BackgroundColor = tabMenuColors.TabletTabTitleContainerBackground,
            };

            // Cyrodor uses its own icons; other brands get the Sk icon set. The arguments are the
            // title, the normal icon and the selected icon.
            HomeTab.CreateView(Strings.HomeTitle,
                isCyrodorTypeApp ? Constants.Images.HomeTab : Constants.Images.HomeTabSk,
                isCyrodorTypeApp ? Constants.Images.HomeTabSelected : Constants.Images.HomeTabSelectedSk);

            // Giving each title the same height as its tab keeps the title stack in step with the
            // tab column, row by row.
            HomeTab.Title.Height = TAB_HEIGHT;
            // The title goes into the title stack and the item goes into the tab column. This
            // split repeats for every tab.
            TabTitleContainer.AddChild(HomeTab.Title);
            TabContainer.AddChild(HomeTab);

            PlayerTab = new TabMenuItem
            {
                Width = Dimensions.TAB_HEIGHT + maxTitleWidth,
                Height = TAB_HEIGHT,
                BackgroundColor = tabMenuColors.TabletTabTitleContainerBackground,
            };

            PlayerTab.CreateView(Strings.PlayerTitle,
                isCyrodorTypeApp ? Constants.Images.SingTab : Constants.Images.SingTabSk,
                isCyrodorTypeApp ? Constants.Images.SingTabSelected : Constants.Images.SingTabSelectedSk
                );

            // Same row height as the Home title, so the titles stay aligned with their tabs.
            PlayerTab.Title.Height = TAB_HEIGHT;
            TabTitleContainer.AddChild(PlayerTab.Title);
            TabContainer.AddChild(PlayerTab);

            SearchTab = new TabMenuItem
            {
                Width = Dimensions.TAB_HEIGHT + maxTitleWidth,
                Height = TAB_HEIGHT,
                BackgroundColor = tabMenuColors.TabletTabTitleContainerBackground,
            };

            SearchTab.CreateView(Strings.SearchTitle,
                isCyrodorTypeApp ? Constants.Images.SearchTab : Constants.Images.SearchTabSk,
                isCyrodorTypeApp ? Constants.Images.SearchTabSelected : Constants.Images.SearchTabSelectedSk
                );

            // Keeps the third title row as tall as its tab.
            SearchTab.Title.Height = TAB_HEIGHT;
            TabTitleContainer.AddChild(SearchTab.Title);
            TabContainer.AddChild(SearchTab);

            MyKaraokeTab = new TabMenuItem
            {
                Width = Dimensions.TAB_HEIGHT + maxTitleWidth,
                Height = TAB_HEIGHT,
                BackgroundColor = tabMenuColors.TabletTabTitleContainerBackground,
            };

            MyKaraokeTab.CreateView(Strings.MyKaraokeTitle,
                isCyrodorTypeApp ? Constants.Images.MyKaraokeTab : Constants.Images.MyKaraokeTabSk,
                isCyrodorTypeApp ? Constants.Images.MyKaraokeTabSelected : Constants.Images.MyKaraokeTabSelectedSk
                );

            // Keeps the last title row as tall as its tab.
            MyKaraokeTab.Title.Height = TAB_HEIGHT;
            TabTitleContainer.AddChild(MyKaraokeTab.Title);
            TabContainer.AddChild(MyKaraokeTab);

            // Applies a visibility that was set before the layout existed, now that the banner
            // elements are created.
            SetBannerAdVisibility(BannerAdVisibility);
        }

        /// <summary>
        /// Called before CreateLayout, it returns early. After that, all three updates happen
        /// together, so the space below ViewContainer always matches whether the banner is shown.
        /// </summary>
        protected override void SetBannerAdVisibility(bool visible)
        {
            // Before the layout exists, CreateLayout applies the current visibility itself.
            if (BannerAdElement == null)
            {
                return;
            }

            // When visible, the margin is 90 + 8 = 98, so content stops above the ad strip. When
            // hidden, content reaches the bottom.
            ViewContainer.MarginBottom = visible ? (90 + BANNER_AD_SPACING) : 0;

            // Gone rather than merely invisible, so the hidden strip takes no layout space.
            bannerAdBackground.Visibility = visible ? Visibility.Visible : Visibility.Gone;

            BannerAdElement.Visibility = visible ? Visibility.Visible : Visibility.Gone;
        }
    }
}
