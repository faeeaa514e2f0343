/*
 * Holds a button's text settings and per-state text and background colours, and copies them onto a
 * button implementor when ApplyToImplementor is called. The constructor fills both colour
 * dictionaries with one entry per ControlElementState: a transparent background and black text.
 * Setters and SetTextColorForState or SetBackgroundColorForState change only this object. Nothing
 * reaches the implementor until ApplyToImplementor runs. That call does the base style first, then
 * the text settings, then one text colour and, when no gradient is set, one background colour for
 * every state.
 */
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using Cyrodor.UI.Core.API.UIElement;
using System;
using System.Collections.Generic;

namespace Cyrodor.UI.Core.API.Style
{
    public class ButtonElementStyle : UIElementStyle, IButtonStyle
	{
        public bool AdjustFontSizeToWidth { get; set; }

        public Font Font { get; set; }

        /// <summary>
        /// Starts at the disabled sentinel, -1, which ApplyToImplementor skips, so the implementor
        /// keeps its own line-break position.
        /// </summary>
        public int LineBreakPosition { get; set; } = TextElementStyle.LINEBREAK_POSITION_DISABLED;

        public int Lines { get; set; } = 1;

        public LineBreak LineBreak { get; set; }

        /// <summary>
        /// Passed to the implementor unchanged. With the 0.5 default and AdjustFontSizeToWidth on,
        /// text can shrink to half its font size.
        /// </summary>
        public float MinimumScalingFactor { get; set; } = 0.5f;

        public TextAlignment TextAlignment { get; set; } = TextAlignment.Center;

        private readonly Dictionary<ControlElementState, Color> backgroundColorDictionary = new Dictionary<ControlElementState, Color>();
        /// <summary>
        /// Backs only the TextColor getter. It is not read back from textColorDictionary, so a
        /// later SetTextColorForState for Normal is not seen by the getter.
        /// </summary>
        private Color colorText;
        private readonly Dictionary<ControlElementState, Color> textColorDictionary = new Dictionary<ControlElementState, Color>();

        public Color TextColor
        {
            // Returns only what was last assigned through this property. Before any assignment it
            // is the field's default value, not the black held in the dictionary.
            get { return colorText; }
            set
            {
                colorText = value;
                // Mirrors the value into the Normal entry, so the text colour for the Normal state
                // that is sent to the implementor follows this property.
                SetTextColorForState(colorText, ControlElementState.Normal);
            }
        }

        public ButtonElementStyle()
        {
            // Must run before any lookup, because ApplyToImplementor indexes both dictionaries for
            // every enum value and would throw KeyNotFoundException on a missing key.
            SetupDefaultColor();
        }

        public override void ApplyToImplementor(IUIElementStyleImplementor implementor)
        {
            base.ApplyToImplementor(implementor);

            // Throws InvalidCastException if the implementor is not a button implementor. The base
            // call above has already run by then.
            IButtonStyleImplementor buttonStyleImplementor = (IButtonStyleImplementor)implementor;
            // A null Font is skipped, so the implementor keeps whatever font it already had.
            if (Font != null)
            {
                buttonStyleImplementor.Font = Font;
            }
            if (LineBreakPosition != TextElementStyle.LINEBREAK_POSITION_DISABLED)
            {
                buttonStyleImplementor.LineBreakPosition = LineBreakPosition;
            }
            buttonStyleImplementor.TextAlignment = TextAlignment;
            buttonStyleImplementor.Lines = Lines;
            buttonStyleImplementor.LineBreak = LineBreak;
            buttonStyleImplementor.AdjustFontSizeToWidth = AdjustFontSizeToWidth;
            buttonStyleImplementor.MinimumScalingFactor = MinimumScalingFactor;

            foreach (ControlElementState controlElementState in Enum.GetValues(typeof(ControlElementState)))
            {
                buttonStyleImplementor.SetTextColorForState(textColorDictionary[controlElementState], controlElementState);
                // When the base's GradientInfo is set, the background colours for each state are
                // not sent, so they do not overwrite the gradient.
                if (GradientInfo == null)
                {
                    buttonStyleImplementor.SetBackgroundColorForState(backgroundColorDictionary[controlElementState], controlElementState);
                }
            }
        }

        /// <summary>
        /// Virtual so a derived style can mirror the value elsewhere. Assigning a key that already
        /// exists replaces its colour.
        /// </summary>
        public virtual void SetBackgroundColorForState(Color backgroundColor, ControlElementState state)
        {
            if (backgroundColorDictionary.ContainsKey(state))
            {
                backgroundColorDictionary[state] = backgroundColor;
            }
            else
            {
                backgroundColorDictionary.Add(state, backgroundColor);
            }
        }

        public void SetTextColorForState(Color textColor, ControlElementState state)
        {
            if (textColorDictionary.ContainsKey(state))
            {
                textColorDictionary[state] = textColor;
            }
            else
            {
                textColorDictionary.Add(state, textColor);
            }
        }

        private void SetupDefaultColor()
        {
            // Uses Add, which throws on a duplicate key. It therefore runs once, from the
            // constructor, while the dictionaries are still empty.
            foreach (ControlElementState controlElementState in Enum.GetValues(typeof(ControlElementState)))
            {
                backgroundColorDictionary.Add(controlElementState, Color.TRANSPARENT);
                textColorDictionary.Add(controlElementState, Color.BLACK);
            }
        }
    }
}
