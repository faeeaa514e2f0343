/*
 * Builds a tappable row made of a toggle image and a text label. A tap on either the row or the
 * image flips the selected state and swaps the image. CreateView must be called before IsSelected
 * is set, because the setter writes to the image button that CreateView creates. The row always
 * starts showing the off image and unselected.
 */
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters.Component;
using SyviRen.UI.Core.API.Values.StyleGetters.Component;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Component
{
    public class CheckboxItem : UIElementAbsoluteContainer
    {
        private ImageButtonElement checkButton;
        private bool isSelected;

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                // When selected, the GN brand shows the plain on image and every other brand shows
                // the alternate on image. When unselected, all brands show the off image.
                checkButton.Image = isSelected ? Communication.Galaxie.AppType.Brand == Communication.Galaxie.AppBrand.GN ? Images.ToggleMenuOn : Images.ToggleMenuOnSk : Images.ToggleMenuOff;
            }
        }

        public void CreateView(string text)
        {
            var colors = CheckboxItemColors.GetInstance();

            EnableClick = true;
            // The toggle reads the backing field and writes through the property, so the image is
            // refreshed along with the state.
            SetClickAction(() => IsSelected = !isSelected, true);

            var checkboxStack = new UIElementStackContainer
            {
                WidthMode = SizeMode.MATCH_PARENT,
                HeightMode = SizeMode.WRAP_CONTENT,
                Orientation = Orientation.HORIZONTAL
            };

            AddChild(checkboxStack);

            checkButton = new ImageButtonElement()
            {
                WidthMode = SizeMode.WRAP_CONTENT,
                HeightMode = SizeMode.WRAP_CONTENT,
                VerticalLayoutGravity = LayoutGravity.TOP,
                Image = Images.ToggleMenuOff
            };

            // The image button gets its own copy of the toggle action, so taps that land on the
            // image also flip the state.
            checkButton.SetClickAction(() => IsSelected = !isSelected, true);

            checkboxStack.AddChild(checkButton);

            var textButton = new TextElement
            {
                HeightMode = SizeMode.WRAP_CONTENT,
                WidthMode = SizeMode.MATCH_PARENT,
                VerticalLayoutGravity = LayoutGravity.TOP,
                PaddingLeft = GenericButtonStyle.GetInstance().PaddingLeft,
                TextAlignment = TextAlignment.CENTER_VERTICAL,
                AttributedText = new AttributedText(text,
                                                    new TextAttributes
                                                    {
                                                        TextColor = colors.Text,
                                                        Font = Fonts.NORMAL.WithSize(FontDimensions.MEDIUM_FONT_SIZE)
                                                    })
                {
                    LineSpacingMultiplier = 1.2f
                }

            };

            checkboxStack.AddChild(textButton);
            // The label is registered with a static size relation inside the horizontal stack. It
            // sits after the wrap-content image and is set to match the parent's width.
            checkboxStack.AddSizeRelation(textButton, null, SpacingRelation.STATIC);

            // This is a per-platform nudge. The first action pads the image 2 from the top, the
            // second pads the label instead, and the third case is given no action.
            DeviceUtils.OnPlatform(() => { checkButton.PaddingTop = 2; },
                                   () => { textButton.PaddingTop = 2; },
                                   null);
        }
    }
}
