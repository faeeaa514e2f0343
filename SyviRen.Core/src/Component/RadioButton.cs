/*
 * A RadioButton builds a horizontal row with a mark image and a label in CreateView, and its click
 * raises Tapped. RadioButtonGroup subscribes to each button's Tapped event and, on a tap, sets
 * IsSelected on every button so that only the tapped one is on. IsSelected can be set before
 * CreateView: the value is stored and the mark image is applied when the view is built.
 */
using System;
using Communication.Galaxie;
using SyviRen.Core.Constants;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters.Component;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.Component
{
    /// <summary>
    /// One choice of a radio group: a mark and a label; a tap selects it within its group.
    /// </summary>
    public class RadioButton : UIElementAbsoluteContainer
    {
        /// <summary>
        /// Null until CreateView runs, which is why the IsSelected setter checks for it.
        /// </summary>
        private ImageElement mark;
        private bool isSelected;

        /// <summary>
        /// Raised when the user taps the choice; the group selects it then.
        /// </summary>
        public event Action<RadioButton> Tapped = button => { };

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                if (mark != null)
                {
                    // An unselected button shows the off image; a selected one shows the on image
                    // for the Cyrodor brand and the Sk variant for any other brand.
                    mark.Image = Image.FromResource(!isSelected
                        ? Images.ToggleMenuOff
                        : AppType.Brand == AppBrand.Cyrodor ? Images.ToggleMenuOn : Images.ToggleMenuOnSk);
                }
            }
        }

        public void CreateView(string text)
        {
            EnableClick = true;
            SetClickAction(() => Tapped(this), true);

            var row = new UIElementStackContainer
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
                Orientation = Orientation.Horizontal
            };
            AddChild(row);

            mark = new ImageElement
            {
                WidthMode = SizeMode.Wrap,
                HeightMode = SizeMode.Wrap,
                VerticalLayoutGravity = LayoutGravity.Center
            };
            row.AddChild(mark);

            var label = new TextElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                VerticalLayoutGravity = LayoutGravity.Center,
                PaddingLeft = 10,
                TextAlignment = TextAlignment.Left,
                Text = text,
                TextColor = RadioButtonColors.GetInstance().Text,
                Font = Fonts.NORMAL.WithSize(FontDimensions.MEDIUM_FONT_SIZE)
            };
            row.AddChild(label);
            row.AddSizeRelation(label);

            // Applies a selection state that was set before the mark existed.
            IsSelected = isSelected;
        }
    }

    /// <summary>
    /// Radio buttons of which exactly one is selected.
    /// </summary>
    public class RadioButtonGroup
    {
        /// <summary>
        /// Starts empty, so SelectButton called before CreateGroup changes nothing.
        /// </summary>
        private RadioButton[] buttons = new RadioButton[0];

        public void CreateGroup(RadioButton[] radioButtons)
        {
            buttons = radioButtons;
            foreach (RadioButton button in buttons)
            {
                button.Tapped += SelectButton;
            }
        }

        public void SelectButton(RadioButton selected)
        {
            foreach (RadioButton button in buttons)
            {
                // Compares by reference: tapping the second of three buttons gives false, true,
                // false, and passing a button outside the group turns every button off.
                button.IsSelected = ReferenceEquals(button, selected);
            }
        }
    }
}
