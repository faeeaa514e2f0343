/*
 * Lays out the tablet tab menu as a vertical column of four tabs on the left, with a parallel,
 * initially hidden column of their titles, and a content container to their right. A 728×90 banner
 * ad slot sits along the bottom. CreateLayout fills in the layout properties of TabMenuBaseView
 * (the containers, the shrink overlay, the banner element and the four tabs) and adds them to
 * View. It then applies the current banner visibility, which also sets the content container's
 * bottom margin. SetBannerAdVisibility assumes CreateLayout has already run, because it
 * dereferences ViewContainer, bannerAdBackground and BannerAdElement.
 */
using System;
using Communication.Galaxie;
using SyviRen.UI.Core.API.Component;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.View
{
	public class TabMenuTabletView : TabMenuBaseView
	{
		/// <summary>
		/// Space above the banner, used both as top padding on the banner elements and in the
		/// content container's bottom margin.
		/// </summary>
		const int BANNER_AD_SPACING = 8;
		/// <summary>
		/// Height of each tab row. This is separate from Dimensions.TAB_HEIGHT, which is used below
		/// for widths (the tab column width and the content container's left margin).
		/// </summary>
		const int TAB_HEIGHT = 80;

		/// <summary>
		/// Black strip behind the banner. It spans the full width, while the ad itself is centred,
		/// so the strip fills the space on either side of the ad.
		/// </summary>
		IUIElement bannerAdBackground;

		/// <summary>
		/// Rough pixel width for the longest tab title, computed in CreateLayout and added to each
		/// tab's width.
		/// </summary>
		int maxTitleWidth;
	
		/// <summary>
		/// Tablet banner size. Its height of 90 matches the literal heights used for the banner,
		/// its background strip and the bottom margin.
		/// </summary>
		public override Size BannerAdSize { get; protected set; } = new Size(728, 90);

		public TabMenuTabletView(ILayerService layerService, IUIThreadQueue uiThread) : base(layerService, uiThread) { }

		protected override void CreateLayout()
		{
			ITabMenuColors tabMenuColors = TabMenuColors.GetInstance();
			bool isCyrodor = AppType.Brand == AppBrand.CYRODOR;

			View.BackgroundColor = tabMenuColors.TabletTabContainerBackground;

			// The left margin equals the tab column's width, so content starts just to the right
			// of the tabs instead of underneath them.
			ViewContainer = new UIElementAbsoluteContainer
			            	{
			            		WidthMode = SizeMode.FILL,
			            		HeightMode = SizeMode.FILL,
								MarginLeft = Dimensions.TAB_HEIGHT
			            	};

			View.AddChild(ViewContainer);

			// Picks the longest of the four tab titles by character count, not by measured text
			// width.
			int maxTitleLength = Math.Max(Strings.HomeTitle.Length, Math.Max(Strings.PlayerTitle.Length, Math.Max(Strings.SearchTitle.Length, Strings.MyKaraokeTitle.Length)));

			// Estimates the width as characters × font size. For example, a 9-character longest
			// title with a font value of 16 gives 144, and each tab is then Dimensions.TAB_HEIGHT
			// + 144 wide.
			maxTitleWidth = maxTitleLength * FontDimensions.TAB_MENU_ITEM_FONT;

			// The tab column starts below the header by using the header's height as its top
			// margin, and the title column does the same. This lets their rows line up.
			TabContainer = new UIElementStackContainer
							{
								Width = Dimensions.TAB_HEIGHT,
								HeightMode = SizeMode.FILL,
								Orientation = Orientation.VERTICAL,
								HorizontalLayoutGravity = LayoutGravity.NONE,
								MarginTop = HeaderElement.Style.Height
							};

			// The title column starts HIDDEN and takes its width from its content, the tab titles
			// plus side padding on the right.
			TabTitleContainer = new UIElementStackContainer
							    {
							    	WidthMode = SizeMode.RELATIVE,
							    	BackgroundColor = tabMenuColors.TabletTabTitleContainerBackground,
							    	HeightMode = SizeMode.FILL,
							    	Orientation = Orientation.VERTICAL,
							    	PaddingRight = PaddingDimensions.SIDE_PADDING,
							    	Visibility = Visibility.HIDDEN,
							    	MarginTop = HeaderElement.Style.Height
							    };

			// A full-size element that also starts HIDDEN; it is created here and only added to
			// View in this method.
			ShrinkTabContainerView = new UIElement
			                         {
			                         	WidthMode = SizeMode.FILL,
			                         	HeightMode = SizeMode.FILL,
			                         	Visibility = Visibility.HIDDEN,
			                         };

			// The background strip uses the same height (90) and spacing as the ad, and END
			// gravity pins both of them to the bottom of View.
			bannerAdBackground = new UIElement
			                     {
									 Height =  90,
			                     	 WidthMode = SizeMode.FILL,
			                     	 BackgroundColor = Color.BLACK,
			                     	 VerticalLayoutGravity = LayoutGravity.END,
			                     	 PaddingTop = BANNER_AD_SPACING
			                     };
		
			BannerAdElement = new Component.BannerAdElement
			                     {
									 Height = 90,
			                     	WidthMode = SizeMode.RELATIVE,
			                     	HorizontalLayoutGravity = LayoutGravity.CENTER,
			                     	VerticalLayoutGravity = LayoutGravity.END,
			                     	PaddingTop = BANNER_AD_SPACING
			                     };
		
			// The elements must be added in this sequence: shrink overlay, title column, tab
			// column, banner background, then the ad itself after its background.
			View.AddChild(ShrinkTabContainerView);
			View.AddChild(TabTitleContainer);
			View.AddChild(TabContainer);
			View.AddChild(bannerAdBackground);
			View.AddChild(BannerAdElement);

			// Each tab is as wide as the tab column plus the estimated title width, so it can hold
			// its icon and its longest-title-sized label.
			HomeTab = new TabMenuItem
			{
				Width = Dimensions.TAB_HEIGHT + maxTitleWidth,
				Height = TAB_HEIGHT,
				BackgroundColor = tabMenuColors.TabletTabTitleContainerBackground
			};

			// Each brand has its own icon set; any brand other than CYRODOR gets the Sk images.
			HomeTab.CreateView(Strings.HomeTitle, isCyrodor ? Images.HomeTab : Images.HomeTabSk, isCyrodor ? Images.HomeTabSelected : Images.HomeTabSelectedSk);

			// Giving each title the same 80-unit height as its tab keeps the title rows in
			// TabTitleContainer level with the tab rows in TabContainer, since both columns start
			// at the header height.
			HomeTab.Title.Height = TAB_HEIGHT;
			// The title element goes into the separate title column, while the tab item itself
			// goes into the tab column; the same split is repeated for each tab below.
			TabTitleContainer.AddChild(HomeTab.Title);
			TabContainer.AddChild(HomeTab);

			PlayerTab = new TabMenuItem
			{
				Width = Dimensions.TAB_HEIGHT + maxTitleWidth,
				Height = TAB_HEIGHT,
				BackgroundColor = tabMenuColors.TabletTabTitleContainerBackground
			};

			PlayerTab.CreateView(Strings.PlayerTitle, isCyrodor ? Images.SingTab : Images.SingTabSk, isCyrodor ? Images.SingTabSelected : Images.SingTabSelectedSk);

			PlayerTab.Title.Height = TAB_HEIGHT;
			TabTitleContainer.AddChild(PlayerTab.Title);
			TabContainer.AddChild(PlayerTab);

			SearchTab = new TabMenuItem
			{
				Width = Dimensions.TAB_HEIGHT + maxTitleWidth,
				Height = TAB_HEIGHT,
				BackgroundColor = tabMenuColors.TabletTabTitleContainerBackground
			};

			SearchTab.CreateView(Strings.SearchTitle, isCyrodor ? Images.SearchTab : Images.SearchTabSk, isCyrodor ? Images.SearchTabSelected : Images.SearchTabSelectedSk);

			SearchTab.Title.Height = TAB_HEIGHT;
			TabTitleContainer.AddChild(SearchTab.Title);
			TabContainer.AddChild(SearchTab);

			MyKaraokeTab = new TabMenuItem
			{
				Width = Dimensions.TAB_HEIGHT + maxTitleWidth,
				Height = TAB_HEIGHT,
				BackgroundColor = tabMenuColors.TabletTabTitleContainerBackground
			};

			MyKaraokeTab.CreateView(Strings.MyKaraokeTitle, isCyrodor ? Images.MyKaraokeTab : Images.MyKaraokeTabSk, isCyrodor ? Images.MyKaraokeTabSelected : Images.MyKaraokeTabSelectedSk);

			MyKaraokeTab.Title.Height = TAB_HEIGHT;
			TabTitleContainer.AddChild(MyKaraokeTab.Title);
			TabContainer.AddChild(MyKaraokeTab);

			// Applies the inherited visibility flag now that every element it touches exists.
			SetBannerAdVisibility(BannerAdVisibility);
		}

		/// <summary>
		/// When visible, the content container's bottom margin becomes 90 + 8 = 98, so content ends
		/// above the banner and its spacing. When hidden, the margin is 0 and both banner elements
		/// are hidden together.
		/// </summary>
		protected override void SetBannerAdVisibility(bool visible)
		{
			ViewContainer.MarginBottom = visible ? (90 + BANNER_AD_SPACING) : 0;
			bannerAdBackground.Visibility = visible ? Visibility.VISIBLE : Visibility.HIDDEN;
			BannerAdElement.Visibility = visible ? Visibility.VISIBLE : Visibility.HIDDEN;
		}
	}
}
