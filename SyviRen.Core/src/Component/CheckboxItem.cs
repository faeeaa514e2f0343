/*
 * A tappable row that pairs a toggle image with a text label and flips its selected state on tap.
 * CreateView builds a horizontal stack holding the image button and the label, and wires both the
 * row and the image to the same toggle. The IsSelected setter then swaps the image to match the
 * new state. CreateView must run before IsSelected is set, because the setter writes to the image
 * button that CreateView creates.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Style;
using SyviRen.Core.Values.ColorGetters.Component;
using SyviRen.Core.Values.StyleGetters.Component;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using SyviRen.Core.Settings;
using SyviRen.Core.Constants;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Component
{
    public class CheckboxItem: UIElementAbsoluteContainer
    {
        
        /// <summary>
        /// Null until CreateView runs, and the IsSelected setter dereferences it.
        /// </summary>
        private ImageButtonElement checkButton;
        private bool isSelected = false;

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                // Selected shows an on image that depends on the brand: SELLEZO gets ToggleMenuOn
                // and every other brand gets ToggleMenuOnSk. Unselected shows ToggleMenuOff for
                // every brand.
                checkButton.Image = isSelected
                                        ? (AppType.Brand == AppBrand.SELLEZO
                                                  ? Images.ToggleMenuOn
                                                  : Images.ToggleMenuOnSk)
                                        : Images.ToggleMenuOff;
            }
        }

        public void CreateView(string text)
        {
            var colors = CheckboxItemColors.GetInstance();
            
            EnableClick = true;
            // Tapping anywhere on the row inverts the current backing value through the IsSelected
            // setter, so the image is updated along with it.
            SetClickAction(() => IsSelected = !isSelected, true);

            UIElementStackContainer stackContainer = new UIElementStackContainer
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                Orientation = Orientation.Horizontal
            };
            AddChild(stackContainer);

            // Starts on the off image, which matches isSelected's initial false value without
            // going through the setter.
            checkButton = new ImageButtonElement
            {
                WidthMode = SizeMode.Wrap,
                HeightMode = SizeMode.Wrap,
                VerticalLayoutGravity = LayoutGravity.Start,
                Image = Images.ToggleMenuOff
            };
            checkButton.SetClickAction(() => IsSelected = !isSelected, true);
            stackContainer.AddChild(checkButton);

            TextElement textButton = new TextElement
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.MatchParent,
                VerticalLayoutGravity = LayoutGravity.Start,
                PaddingLeft = GenericButtonStyle.GetInstance().PaddingLeft,
                TextAlignment = TextAlignment.Left
            };

            AttributedText attributedText = new AttributedText(text , new TextAttributes
            {
                TextColor = colors.Text,
                Font = Fonts.NORMAL.WithSize(FontDimensions.MEDIUM_FONT_SIZE)
            })
            {
                LineSpacingMultiplier = 1.2f
            };
            
            textButton.AttributedText = attributedText;
            stackContainer.AddChild(textButton);
            stackContainer.AddSizeRelation(textButton);
            
            // One of the two actions adds 2 units of top padding, either to the toggle image or to
            // the label, depending on the platform that DeviceUtils.OnPlatform detects.
            DeviceUtils.OnPlatform(() => checkButton.PaddingTop = 2,
                   () => textButton.PaddingTop = 2);
        }
    }
}
