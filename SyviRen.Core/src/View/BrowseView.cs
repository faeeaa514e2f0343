/*
 * Shows a list screen with an optional header, built from a title, a logo and a gradient, plus a
 * filter box placed between the header and the list. AddHeaderComponents builds the header when
 * HasHeader is true. AddAdditionalViewElements creates the filter box, and ConnectTopItemList
 * constrains it. SetHeaderInfo needs the custom header fields, so it relies on HasHeader being
 * true. The filter methods rely on the box already existing.
 */
using System;
using System.Collections.Immutable;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Constants;
using SyviRen.Core.Controller;
using SyviRen.Core.Controller.CellController;
using SyviRen.Core.Filter;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;
using SyviRen.Core.View.Filter;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Image = Cyrodor.UI.Core.API.UIElement.Image;

namespace SyviRen.Core.View;

public class BrowseView : ListBaseView, IBrowseView
{
    /// <summary>
    /// Read only when the filter box is created, so it must be set before AddAdditionalViewElements
    /// runs. Later changes do not reach the box.
    /// </summary>
    public FilterTypes FiltersUsed { get; set; }

    /// <summary>
    /// Must be set before the header is built. When false, the base header is used, and the title,
    /// logo and gradient fields stay null.
    /// </summary>
    public bool HasHeader { get; set; } = true;

    public void SetHeaderInfo(ISKListItem listItem)
    {
        listTitle.Text = listItem.Name;
        // Without a header image URL, the logo keeps whatever image it had before. The gradient is
        // applied only for the SELLEZO brand.
        if (listItem.HeaderImage != null)
        {
            listLogo.Image = Image.FromUrl(listItem.HeaderImage);
        }

        if (AppType.Brand == AppBrand.SELLEZO)
        {
            gradientContainer.GradientInfo = listItem.Gradient;
        }
    }

    public void SetOnFilterPressed(Action<FilterTypes> onFilterPressed)
    {
        // Each call adds another handler. Calling this twice makes both handlers run on every
        // filter press.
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
            var isSonyBrand = AppType.Brand == AppBrand.SELLEZO;
            var colors = SongListColors.GetInstance();
            // The header takes 18% of the available height.
            HeaderContainer.HeightMode = SizeMode.Percent;
            HeaderContainer.HeightPercent = .18f;

            var headerContainer = new ConstraintContainer
            {
                WidthMode = SizeMode.MatchParent, HeightMode = SizeMode.MatchParent,
                BackgroundColor = colors.BrowseBackground
            };
            HeaderContainer.AddChild(headerContainer);

            gradientContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
                VerticalLayoutGravity = LayoutGravity.Start
            };
            headerContainer.AddChild(gradientContainer);

            // The logo takes 40% of the width at the end side and the title 60% at the start side,
            // together filling the row. Both are vertically centered inside the absolute
            // container.
            listLogo = new ImageElement
            {
                WidthPercent = .4f,
                HeightMode = SizeMode.MatchParent,
                ContentMode = ContentMode.AspectFit,
                VerticalLayoutGravity = LayoutGravity.Center,
                HorizontalLayoutGravity = LayoutGravity.End
            };
            gradientContainer.AddChild(listLogo);

            listTitle = new TextElement
            {
                WidthPercent = .6f,
                HeightMode = SizeMode.Wrap,
                PaddingLeft = 20,
                VerticalLayoutGravity = LayoutGravity.Center,
                HorizontalLayoutGravity = LayoutGravity.Start,
                TextColor = colors.BrowseListTitleText,
                TextAlignment = TextAlignment.Left,
                Font = (isSonyBrand ? Fonts.BLACK : Fonts.ITALIC_BLACK)
                    .WithSize(DeviceUtils.IsTablet ? 32 : 24)
            };
            gradientContainer.AddChild(listTitle);
        }
        else
        {
            base.AddHeaderComponents();
        }
    }

    /// <summary>
    /// Replaces the base connection so the list hangs below the filter box rather than directly
    /// below the header. The box's top is tied to the header's bottom. This requires filterBoxView
    /// to already exist.
    /// </summary>
    protected override void ConnectTopItemList(SCConstraintSet constraintSet, IUIElement itemList, IUIElement header)
    {
        constraintSet.Connect(filterBoxView, ConstraintSide.Top, header, ConstraintSide.Bottom);
        constraintSet.Connect(itemList, ConstraintSide.Top, filterBoxView, ConstraintSide.Bottom);
    }

    protected override void AddAdditionalViewElements()
    {
        // Base elements are added first, then the filter box is added on top of them in View.
        base.AddAdditionalViewElements();

        filterBoxView = new FilterBoxView(FiltersUsed);
        View.AddChild(filterBoxView);
    }

    private FilterBoxView filterBoxView;
    private IUIElementContainer gradientContainer;
    private IImageElement listLogo;
    private ITextElement listTitle;
}
