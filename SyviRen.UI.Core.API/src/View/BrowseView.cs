/*
 * List view that can show a header with a logo and a title over a gradient area, and places a
 * filter box between the header and the item list. The header elements exist only if HasHeader is
 * true when AddHeaderComponents runs, and SetHeaderInfo relies on them. The filter box is created
 * in AddAdditionalViewElements from FiltersUsed, so FiltersUsed must be set before then and the
 * filter methods only work afterwards.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.UIElement.Event;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using SyviRen.UI.Core.API.View.Filter;
using SyviRen.UI.Core.API.View.Focusable;
using System;

namespace SyviRen.UI.Core.API.View
{
	public class BrowseView : ListBaseView, IBrowseView
	{
		private FilterBoxView filterBoxView;

		private IUIElementContainer gradientContainer;
		private IImageElement listLogo;
		private ITextElement listTitle;

		/// <summary>
		/// Read when the header is built; changing it later does not rebuild the header.
		/// </summary>
		public bool HasHeader { get; set; } = true;

		public FilterTypes FiltersUsed { get; set; }

		public BrowseView()
			: base()
		{
		}

		public void SetHeaderInfo(ISKListItem listItem)
		{
			listTitle.Text = listItem.Name;
			// A null HeaderImage keeps whatever image the logo already had; the gradient is
			// applied only when the brand is Galaxie.
			if (listItem.HeaderImage != null)
			{
				listLogo.Image = Image.FromUrl(listItem.HeaderImage);
			}
			if (AppType.Brand == AppBrand.Galaxie)
			{
				gradientContainer.GradientInfo = listItem.Gradient;
			}
		}

		public void SetOnFilterPressed(Action<FilterTypes> onFilterPressed)
		{
			// Adds rather than replaces, so each call registers one more handler.
			filterBoxView.OnFilterPressed += onFilterPressed;
		}

		public void UpdateFilterLabel(FilterData filterToApply)
		{
			filterBoxView.UpdateFilterLabel(filterToApply);
		}

		protected override void AddHeaderComponents()
		{
			if (HasHeader)
			{

				var isGalaxie = AppType.Brand == AppBrand.Galaxie;
				var songListColors = SongListColors.GetInstance();

				HeaderContainer.HeightMode = SizeMode.AspectRatio;
				HeaderContainer.HeightPercent = 0.18f;
				var headerGlobalContainer = new ConstraintContainer()
				{
					WidthMode = SizeMode.MatchParent,
					HeightMode = SizeMode.MatchParent,
					BackgroundColor = songListColors.BrowseBackground
				};
				HeaderContainer.AddChild(headerGlobalContainer);

				gradientContainer = new UIElementAbsoluteContainer()
				{
					WidthMode = SizeMode.MatchParent,
					HeightMode = SizeMode.MatchParent,
					VerticalLayoutGravity = LayoutGravity.Fill
				};
				headerGlobalContainer.AddChild(gradientContainer);

				// The logo takes 40% of the width and the title the other 60%, with 20 of padding
				// before the text.
				listLogo = new ImageElement()
				{
					WidthPercent = 0.4f,
					HeightMode = SizeMode.MatchParent,
					ContentMode = ContentMode.Fit,
					VerticalLayoutGravity = LayoutGravity.Center,
					HorizontalLayoutGravity = LayoutGravity.Left,
				};
				gradientContainer.AddChild(listLogo);

				listTitle = new TextElement()
				{
					WidthPercent = 0.6f,
					HeightMode = SizeMode.WrapContent,
					PaddingLeft = 20,
					VerticalLayoutGravity = LayoutGravity.Center,
					HorizontalLayoutGravity = LayoutGravity.Fill,
					TextColor = songListColors.BrowseListTitleText,
					TextAlignment = TextAlignment.Left,
					Font = (isGalaxie ? Fonts.BLACK : Fonts.ITALIC_BLACK).WithSize(DeviceUtils.IsTablet ? 32 : 24)
				};
				gradientContainer.AddChild(listTitle);
			}
			else
			{
				// If no header, apply default header behavior.
				base.AddHeaderComponents();
			}
		}

		protected override void ConnectTopItemList(SCConstraintSet constraintSet, IUIElement itemList, IUIElement header)
		{
			// Chains header, filter box and list from top to bottom, so the filter box sits
			// between them even when the base header is used.
			constraintSet.Connect(filterBoxView, ConstraintSide.Top, header, ConstraintSide.Bottom);
			constraintSet.Connect(itemList, ConstraintSide.Top, filterBoxView, ConstraintSide.Bottom);
		}

		protected override void AddAdditionalViewElements()
		{
			base.AddAdditionalViewElements();
			// FiltersUsed is only read here, when the box is constructed.
			filterBoxView = new FilterBoxView(FiltersUsed);
			View.AddChild(filterBoxView);
		}
	}
}
