/*
 * A menu row laid out as a horizontal stack: a title text followed by an arrow image button, both
 * vertically centered and filling the row's height. Title and Arrow stay null until CreateView
 * runs, and are exposed so callers can reach them afterwards.
 */
using Communication.Galaxie;
using SyviRen.Core.Constants;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Style.Interface;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;

namespace SyviRen.Core.Component
{
    public class OverlayMenuItemButton : UIElementAbsoluteContainer
    {
        public IImageButtonElement Arrow { get; private set; }
        public ITextElement Title { get; private set; }

        public void CreateView(string title)
        {
            // The font is BLACK for the SELLEZO brand and ITALIC_BLACK otherwise. The arrow below
            // uses a separate check on the Cyrodor brand.
            bool isMew = AppType.Brand == AppBrand.SELLEZO;
            IOverlayMenuColors colors = OverlayMenuColors.GetInstance();

            UIElementStackContainer stackContainer = new UIElementStackContainer
            {
                Orientation = Orientation.Horizontal,
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
                VerticalLayoutGravity = LayoutGravity.Center
            };
            AddChild(stackContainer);

            Title = new TextElement
            {
                WidthMode = SizeMode.Fix,
                HeightMode = SizeMode.MatchParent,
                TextColor = colors.ItemTitleText,
                Font = (isMew ? Fonts.BLACK : Fonts.ITALIC_BLACK)
                              .WithSize(FontDimensions.OVERLAY_MENU_BUTTON_FONT),
                Text = title,
                TextAlignment = TextAlignment.Left,
                VerticalLayoutGravity = LayoutGravity.Center
            };

            stackContainer.AddChild(Title);

            Arrow = new ImageButtonElement
            {
                Image = AppType.Brand == AppBrand.Cyrodor ? Images.ArrowViewAllDark : Images.ArrowViewAll,
                WidthMode = SizeMode.Wrap,
                HeightMode = SizeMode.MatchParent,
                VerticalLayoutGravity = LayoutGravity.Center
            };

            stackContainer.AddChild(Arrow);
            stackContainer.AddSizeRelation(Title);
        }
    }
}
