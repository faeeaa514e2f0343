/*
 * Phone layout for the tab menu: a content container on top, a row of four equal tabs pinned to
 * the bottom, and a centred banner ad just above the tabs. CreateLayout builds these and ties them
 * together with one constraint set. SetBannerAdVisibility later hides or shows the banner and
 * re-anchors the content container's bottom, either 5 above the banner or directly on the tab row.
 * Tab pictures are chosen by whether the brand is SELLEZO.
 */
using Communication.Galaxie;

using SyviRen.Core.Ads;
using SyviRen.Core.Component;
using SyviRen.Core.Constants;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.Core.View
{
	public class TabMenuPhoneView : TabMenuBaseView
	{
		/// <summary>
		/// Taken from the phone banner constants; only its height is used, truncated to int, for
		/// BannerAdElement.
		/// </summary>
		public override Size BannerAdSize { get; protected set; } = new Size(AdsConstants.PHONE_BANNER_AD_WIDTH, AdsConstants.PHONE_BANNER_AD_HEIGHT);

		public TabMenuPhoneView(ILayerService layerService, IUIThreadQueue uiThread) : base(layerService, uiThread)
		{
		}

		protected override void CreateLayout()
		{
			var colors = TabMenuColors.GetInstance();
			var isSellezo = AppType.Brand == AppBrand.SELLEZO;

			View.BackgroundColor = colors.PhoneTabContainerBackground;
			
			ViewContainer = new UIElementAbsoluteContainer
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Fix
			};

			View.AddChild(ViewContainer);
			
			TabContainer = new UIElementStackContainer
			{
				WidthMode = SizeMode.MatchParent,
				Height = Dimensions.TAB_HEIGHT,
				Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Horizontal
			};

			View.AddChild(TabContainer);

			// Initial visibility comes from BannerAdVisibility, which may already have been
			// changed by a posted update that ran before the layout existed.
			BannerAdElement = new BannerAdElement
			{
				Height = (int)BannerAdSize.Height,
				WidthMode = SizeMode.Wrap,
				Visibility = BannerAdVisibility ? Visibility.Visible : Visibility.Gone
			};

			View.AddChild(BannerAdElement);

			// Each tab takes 25% of the row width, so the four tabs fill it; CreateView receives
			// the title and the normal and selected pictures before the tab is added.
			HomeTab = new TabMenuItem
			{
				HeightMode = SizeMode.MatchParent,
				WidthPercent = 0.25f
			};

			HomeTab.CreateView(Strings.HomeTitle, isSellezo ? Images.HomeTab : Images.HomeTabSk, isSellezo ? Images.HomeTabSelected : Images.HomeTabSelectedSk);
			TabContainer.AddChild(HomeTab);

			PlayerTab = new TabMenuItem
			{
				HeightMode = SizeMode.MatchParent,
				WidthPercent = 0.25f
			};

			PlayerTab.CreateView(Strings.PlayerTitle, isSellezo ? Images.SingTab : Images.SingTabSk, isSellezo ? Images.SingTabSelected : Images.SingTabSelectedSk);
			TabContainer.AddChild(PlayerTab);

			SearchTab = new TabMenuItem
			{
				HeightMode = SizeMode.MatchParent,
				WidthPercent = 0.25f
			};

			SearchTab.CreateView(Strings.SearchTitle, isSellezo ? Images.SearchTab : Images.SearchTabSk, isSellezo ? Images.SearchTabSelected : Images.SearchTabSelectedSk);
			TabContainer.AddChild(SearchTab);

			MyKaraokeTab = new TabMenuItem
			{
				HeightMode = SizeMode.MatchParent,
				WidthPercent = 0.25f
			};

			MyKaraokeTab.CreateView(Strings.MyKaraokeTitle, isSellezo ? Images.MyKaraokeTab : Images.MyKaraokeTabSk, isSellezo ? Images.MyKaraokeTabSelected : Images.MyKaraokeTabSelectedSk);
			TabContainer.AddChild(MyKaraokeTab);

			var constraintSet = new SCConstraintSet();
			constraintSet.Clone(View);

			constraintSet.ConstrainHeight(ViewContainer, -1);
			constraintSet.CenterHorizontally(BannerAdElement, null);
			constraintSet.Connect(TabContainer, ConstraintSide.Bottom, null, ConstraintSide.Bottom, 0);
			constraintSet.Connect(BannerAdElement, ConstraintSide.Bottom, TabContainer, ConstraintSide.Top, 0);
			constraintSet.Connect(ViewContainer, ConstraintSide.Top, null, ConstraintSide.Top, 0);
			// The content container's bottom must match the banner state used above: 5 above the
			// banner when it shows, flush with the tab row when it is Gone; the cast gives both
			// branches of the conditional one type.
			constraintSet.Connect(ViewContainer, ConstraintSide.Bottom, BannerAdVisibility ? (IUIElementContainer)BannerAdElement : TabContainer, ConstraintSide.Top, BannerAdVisibility ? 5 : 0);
			
			constraintSet.ApplyTo(View);
        }

		protected override void SetBannerAdVisibility(bool visible)
		{
			// Before the layout exists, CreateLayout applies the current visibility itself.
			if (BannerAdElement == null)
			{
				return;
			}

			BannerAdElement.Visibility = visible ? Visibility.Visible : Visibility.Gone;

			var constraintSet = new SCConstraintSet();
			constraintSet.Clone(View);

			// Clearing the old bottom anchor first lets the new connection below replace it.
			constraintSet.Clear(ViewContainer, ConstraintSide.Bottom);

			if (visible)
			{
                constraintSet.Connect(ViewContainer, ConstraintSide.Bottom, BannerAdElement, ConstraintSide.Top, 5);
            }
			else
			{
				constraintSet.Connect(ViewContainer, ConstraintSide.Bottom, TabContainer, ConstraintSide.Top, 0);
			}

			constraintSet.ApplyTo(View);
		}
	}
}
