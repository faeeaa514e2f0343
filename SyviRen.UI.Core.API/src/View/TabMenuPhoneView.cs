/*
 * Phone layout of the tab menu: a content container at the top, a banner ad centred above a bottom
 * tab bar, and four equal-width tabs. CreateLayout adds the elements and then wires their
 * constraints. SetBannerAdVisibility later reconnects the content container's bottom either to the
 * banner's top with a margin of 5 or directly to the tab bar's top.
 */
using SyviRen.Core.API.Configuration;
using SyviRen.UI.Core.API.Component;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using SyviRen.UI.Core.Resources;
using BeldeFen.Core.API;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using Strings = SyviRen.UI.Core.Resources.Strings;
using Communication.Galaxie;

namespace SyviRen.UI.Core.API.View
{
    public class TabMenuPhoneView : TabMenuBaseView
    {
        #region Constructors
        /// <summary>
        /// Standard 320 x 50 banner size; only its height is used when the banner element is built.
        /// </summary>
        public override Size BannerAdSize { get; protected set; } = new Size(320, 50);

        public TabMenuPhoneView(ILayerService layerService, IUIThreadQueue uiThread) : base(layerService, uiThread)
        { }

        #endregion

        #region Creation of the view

        protected override void CreateLayout()
        {
            var colors = TabMenuColors.GetInstance();
            var isUk = AppType.Brand == AppBrand.UK;
            View.BackgroundColor = colors.PhoneTabContainerBackground;

            // The height comes from the constraints below, which stretch this container between
            // the top edge and the banner or tab bar.
            ViewContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.Match,
                HeightMode = SizeMode.Fixed
            };
            View.AddChild(ViewContainer);

            // The tab bar height is the TAB_HEIGHT dimension, truncated to an int.
            TabContainer = new UIElementStackContainer
            {
                WidthMode = SizeMode.Match,
                Height = (int)Dimensions.TAB_HEIGHT,
                Orientation = Orientation.HORIZONTAL,
            };
            View.AddChild(TabContainer);

            BannerAdElement = new BannerAdElement
            {
                Height = (int)BannerAdSize.Height,
                WidthMode = SizeMode.Wrap
            };

            View.AddChild(BannerAdElement);

            // Each tab takes 0.25 of the width, so four tabs fill the row. CreateView receives the
            // title, the normal image and the selected image; the brand picks which image set is
            // used.
            HomeTab = new TabMenuItem
            {
                HeightMode = SizeMode.Match,
                WidthPercent = 0.25f,
            };
            HomeTab.CreateView(Strings.HomeTitle, isUk ? Images.HomeTab : Images.HomeTabSk, isUk ? Images.HomeTabSelected : Images.HomeTabSelectedSk);
            TabContainer.AddChild(HomeTab);

            PlayerTab = new TabMenuItem
            {
                HeightMode = SizeMode.Match,
                WidthPercent = 0.25f,
            };
            PlayerTab.CreateView(Strings.PlayerTitle, isUk ? Images.SingTab : Images.SingTabSk, isUk ? Images.SingTabSelected : Images.SingTabSelectedSk);
            TabContainer.AddChild(PlayerTab);

            SearchTab = new TabMenuItem
            {
                HeightMode = SizeMode.Match,
                WidthPercent = 0.25f,
            };
            SearchTab.CreateView(Strings.SearchTitle, isUk ? Images.SearchTab : Images.SearchTabSk, isUk ? Images.SearchTabSelected : Images.SearchTabSelectedSk);
            TabContainer.AddChild(SearchTab);

            MyKaraokeTab = new TabMenuItem
            {
                HeightMode = SizeMode.Match,
                WidthPercent = 0.25f,
            };
            MyKaraokeTab.CreateView(Strings.MyKaraokeTitle, isUk ? Images.MyKaraokeTab : Images.MyKaraokeTabSk, isUk ? Images.MyKaraokeTabSelected : Images.MyKaraokeTabSelectedSk);
            TabContainer.AddChild(MyKaraokeTab);

            // Cloned from View after all children are added, edited, and then written back by
            // ApplyTo.
            SCConstraintSet constraintSet = new SCConstraintSet();
            constraintSet.Clone(View);
            constraintSet.ConstrainHeight(ViewContainer, -1);
            constraintSet.CenterHorizontally(BannerAdElement, null);
            // Stacks from the bottom up: the tab bar at the bottom edge, the banner on top of the
            // tab bar, and the content container starting at the top edge.
            constraintSet.Connect(TabContainer, ConstraintSide.BOTTOM, null, ConstraintSide.BOTTOM);
            constraintSet.Connect(BannerAdElement, ConstraintSide.BOTTOM, TabContainer, ConstraintSide.TOP);
            constraintSet.Connect(ViewContainer, ConstraintSide.TOP, null, ConstraintSide.TOP);
            // Reads the stored visibility, which is true by default. When true, the content ends 5
            // above the banner; otherwise it ends at the tab bar with no margin. This matches what
            // SetBannerAdVisibility produces.
            constraintSet.Connect(ViewContainer, ConstraintSide.BOTTOM, BannerAdVisibility ? (IUIElementContainer) BannerAdElement : TabContainer, ConstraintSide.TOP, BannerAdVisibility ? 5 : 0);

            constraintSet.ApplyTo(View);
        }

        /// <summary>
        /// A hidden banner becomes Invisible rather than removed, so it stays in the layout.
        /// </summary>
        protected override void SetBannerAdVisibility(bool visible)
        {
            BannerAdElement.Visibility = visible ? Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible : Cyrodor.UI.Core.API.Property.Interface.Visibility.Invisible;
            var constraintSet = new SCConstraintSet();
            constraintSet.Clone(View);
            // The old bottom constraint is cleared first, so the container never keeps two bottom
            // connections.
            constraintSet.Clear(ViewContainer, ConstraintSide.BOTTOM);
            if (visible)
            {
                constraintSet.Connect(ViewContainer, ConstraintSide.BOTTOM, BannerAdElement, ConstraintSide.TOP, 5);
            }
            else
            {
                constraintSet.Connect(ViewContainer, ConstraintSide.BOTTOM, TabContainer, ConstraintSide.TOP);
            }
            constraintSet.ApplyTo(View);
        }
        #endregion
    }
}
