/*
 * Builds a menu row with a title and an arrow image button, laid out horizontally and centered
 * vertically. CreateView must run before Title or Arrow are read, since both stay null until then.
 */
using SyviRen.UI.Core.Resources;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.Component
{
    public class OverlayMenuItemButton : UIElementAbsoluteContainer
    {
        public IImageButtonElement Arrow { get; private set; }
        public ITextElement Title { get; private set; }

        public void CreateView(string title)
        {
            var colors = OverlayMenuColors.GetInstance();
            // The GN brand uses the upright black font for the title, and every other brand gets
            // the italic black font.
            var isGN = Communication.Galaxie.AppType.Brand == Communication.Galaxie.AppBrand.GN;

            var container = new UIElementStackContainer
            {
                Orientation = Orientation.HORIZONTAL,
                WidthMode = SizeMode.MATCH_PARENT,
                HeightMode = SizeMode.MATCH_PARENT,
                VerticalLayoutGravity = LayoutGravity.CENTER
            };

            AddChild(container);

            Title = new TextElement()
            {
                WidthMode = SizeMode.FIXED,
                HeightMode = SizeMode.MATCH_PARENT,
                TextColor = colors.ItemTitleText,
                Font = (isGN ? Fonts.BLACK : Fonts.ITALIC_BLACK).WithSize(FontDimensions.OVERLAY_MENU_BUTTON_FONT),
                Text = title,
                TextAlignment = TextAlignment.CENTER_VERTICAL,
                VerticalLayoutGravity = LayoutGravity.CENTER,
            };

            container.AddChild(Title);

            // The arrow uses the dark image for the SK brand and the regular image for every other
            // brand, GN included.
            Arrow = new ImageButtonElement
            {
                Image = Communication.Galaxie.AppType.Brand == Communication.Galaxie.AppBrand.SK ? Images.ArrowViewAllDark : Images.ArrowViewAll,
                WidthMode = SizeMode.WRAP_CONTENT,
                HeightMode = SizeMode.MATCH_PARENT,
                VerticalLayoutGravity = LayoutGravity.CENTER
            };

            container.AddChild(Arrow);
            // The fixed-width title is tied to the stack with a static size relation, and the
            // wrap-content arrow follows it.
            container.AddSizeRelation(Title, null, SpacingRelation.STATIC);
        }
    }
}
