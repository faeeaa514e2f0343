/*
 * A labelled segmented control: a bold title above a gray rounded box holding a horizontal row of
 * equal-width buttons, one per SegmentedControlItem, with a description text below them.
 * SetupSegmentedControl must run before anything else, because it creates the buttons, the stored
 * item list and the Description element. Clicking a different segment calls
 * UpdateSegmentedButtons, which recolours every button, shows the chosen item's Description and
 * records currentSelected, and only then runs that item's OnSelectedAction. The colours are
 * static, so they are shared by every instance.
 */
using System;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Style.Interface;

namespace SyviRen.Core.Component {
    public sealed class SegmentedControlElement : UIElementAbsoluteContainer, ISegmentedControlElement {

        const int SELECTOR_CORNER_RADIUS = 12;
        const int SELECTOR_PADDING = 8;
        const int SEGMENTED_CONTROLS_CORNER_RADIUS = 4;
        const int SEGMENTED_CONTROLS_HEIGHT = 32;

        /// <summary>
        /// Public static and mutable: a change applies to every instance, but only to buttons
        /// created or recoloured after the change.
        /// </summary>
        public static Cyrodor.UI.Core.API.Graphic.Color ActiveSegmentColor = Cyrodor.UI.Core.API.Graphic.Color.FromHex("2BAE66");
        public static Cyrodor.UI.Core.API.Graphic.Color InactiveSegmentColor = Cyrodor.UI.Core.API.Graphic.Color.WHITE;
        public static Cyrodor.UI.Core.API.Graphic.Color ActiveSegmentTextColor = Cyrodor.UI.Core.API.Graphic.Color.WHITE;
        public static Cyrodor.UI.Core.API.Graphic.Color InactiveSegmentTextColor = Cyrodor.UI.Core.API.Graphic.Color.BLACK;

        List<IButtonElement> buttonGroup;
        List<SegmentedControlItem> data;

        /// <summary>
        /// The index of the highlighted segment; click handlers compare against it, so tapping the
        /// segment that is already active does nothing.
        /// </summary>
        int currentSelected = 0;
        public ITextElement Description { get; private set; }
        public ITextElement Title { get; private set; }

        /// <summary>
        /// The segments list is stored by reference, not copied. currentActiveIndex must be a valid
        /// index into it, because the final UpdateSegmentedButtons call reads
        /// data[currentActiveIndex]; an empty list or an index out of range therefore throws there.
        /// </summary>
        public void SetupSegmentedControl(string title, List<SegmentedControlItem> segments, int currentActiveIndex) {
            data = segments;
            currentSelected = currentActiveIndex;

            var container = new UIElementStackContainer {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.MatchParent,
                Orientation = Orientation.Vertical
            };
            AddChild(container);

            Title = MakeTitle(title);
            container.AddChild(Title);

            buttonGroup = new List<IButtonElement>();

            for(int i=0; i < data.Count; i++) {

                var segment = data[i];
                var button = MakeButton(segment.Title);
                // A per-iteration copy is needed because a C# for-loop variable is shared across
                // iterations; capturing i directly would make every handler see data.Count.
                var index = i;

                button.SetClickAction(() => {
                    // The visual update comes before the callback, so OnSelectedAction already
                    // sees the new selection and description.
                    if(index != currentSelected) {
                        UpdateSegmentedButtons(index);
                        segment.OnSelectedAction?.Invoke();
                    }
                });
                buttonGroup.Add(button);
            }

            var selectorBorder = new UIElementStackContainer {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                BackgroundColor = Cyrodor.UI.Core.API.Graphic.Color.LIGHT_GRAY,
                CornerRadius = SELECTOR_CORNER_RADIUS,
                PaddingLeft = SELECTOR_PADDING,
                PaddingTop = SELECTOR_PADDING,
                PaddingRight = SELECTOR_PADDING,
                PaddingBottom = SELECTOR_PADDING,
                Orientation = Orientation.Vertical
            };
            container.AddChild(selectorBorder);

            var buttons = new UIElementStackContainer {
                WidthMode = SizeMode.MatchParent,
                Height = SEGMENTED_CONTROLS_HEIGHT,
                CornerRadius = SEGMENTED_CONTROLS_CORNER_RADIUS,
                Orientation = Orientation.Horizontal,
                BackgroundColor = Cyrodor.UI.Core.API.Graphic.Color.LIGHT_GRAY
            };

            // Each button is wrapped in its own container that takes 1/count of the row width;
            // with 3 segments each takes about 0.333 of the width.
            foreach(var b in buttonGroup) {
                var buttonsContainer = new UIElementAbsoluteContainer {
                    WidthPercent = 1f / buttonGroup.Count,
                    HeightMode = SizeMode.MatchParent
                };
                buttonsContainer.AddChild(b);
                buttons.AddChild(buttonsContainer);
            }

            selectorBorder.AddChild(buttons);

            Description = MakeDescriptionText();
            selectorBorder.AddChild(Description);

            // Sets the initial highlight and description without running any OnSelectedAction.
            UpdateSegmentedButtons(currentActiveIndex);
        }

        /// <summary>
        /// Only the public text references are cleared; the buttons and the item list are left for
        /// the base class's disposal.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                Description = null;
                Title = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Buttons start with the inactive background; UpdateSegmentedButtons assigns the real
        /// colours.
        /// </summary>
        static IButtonElement MakeButton(string text) => 
            new ButtonElement {
                WidthMode  = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
                Text       = text,
                Font       = Font.MakeSystemFont(FontType.Regular, 14),
                AdjustFontSizeToWidth = true,
                BorderWidth = 0,
                CornerRadius = 0,
                BackgroundColor = InactiveSegmentColor
            };

        /// <summary>
        /// Bottom padding is 4 on tablets and 8 on other devices.
        /// </summary>
        static ITextElement MakeTitle(string text) =>
            new TextElement {
                Text            = text,
                WidthMode       = SizeMode.MatchParent,
                HeightMode      = SizeMode.Wrap,
                BackgroundColor = Cyrodor.UI.Core.API.Graphic.Color.TRANSPARENT,
                Font            = Cyrodor.UI.Core.API.Graphic.Font.MakeSystemFont(FontType.Bold, 18),
                TextAlignment   = TextAlignment.Center,
                PaddingTop      = 8,
                PaddingLeft     = 8,
                PaddingBottom   = DeviceUtils.IsTablet ? 4 : 8
            };

        static ITextElement MakeDescriptionText() {

            var text = new TextElement {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                TextColor = Cyrodor.UI.Core.API.Graphic.Color.DARK_GRAY,
                TextAlignment = TextAlignment.Center,
                Font = Cyrodor.UI.Core.API.Graphic.Font.MakeSystemFont(FontType.Regular, 16),
                PaddingTop = 8,
                PaddingBottom = 8
            };
            return text;
        }

        /// <summary>
        /// The background marks the selection whether or not the item is enabled, but the text
        /// turns active only for an enabled selected item. For example, with items [A enabled, B
        /// disabled] and selectedIndex 1, B gets the green background with black text, and B's
        /// click is disabled.
        /// </summary>
        void UpdateSegmentedButtons(int selectedIndex) {
            for(int i=0; i<buttonGroup.Count; i++) {
                var item = data[i];
                buttonGroup[i].BackgroundColor = i == selectedIndex ? ActiveSegmentColor : InactiveSegmentColor;
                buttonGroup[i].TextColor = i == selectedIndex && item.Enabled ? ActiveSegmentTextColor : InactiveSegmentTextColor;
                buttonGroup[i].EnableClick = item.Enabled;
            }

            var current = data[selectedIndex];
            Description.Text = current.Description;
            // Updated last, after every button has been recoloured, so click handlers compare
            // against the new index.
            currentSelected = selectedIndex;
        }
    }
}
