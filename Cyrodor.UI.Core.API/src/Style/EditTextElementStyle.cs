/*
 * Applies an edit field's text, keyboard and input settings to a platform implementor.
 * ApplyToImplementor first lets the base style apply its shared settings, then casts the
 * implementor and copies each property across. Three values act as "leave unchanged" markers: a
 * null HintColor, the disabled LineBreakPosition and a MaxCharacter of zero. The rest are always
 * written, including their defaults.
 */
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;

namespace Cyrodor.UI.Core.API.Style
{
    /// <summary>
    /// Copies edit-field settings onto the platform implementor; some values apply only when set.
    /// </summary>
    public class EditTextElementStyle : UIElementStyle, IEditTextStyle
    {
        public bool AdjustFontSizeToWidth { get; set; }

        public bool AllCaps { get; set; }

        public bool AllowOnlyAlphanumericCharacters { get; set; }

        public Font Font { get; set; }
        public Color HintColor { get; set; }

        public KeyboardAppearance KeyboardAppearance { get; set; }

        public KeyboardReturnType KeyboardReturnType { get; set; }

        public KeyboardType KeyboardType { get; set; }

        public LineBreak LineBreak { get; set; }

        /// <summary>
        /// Defaults to 0 and is copied unconditionally, so a style that never sets it passes 0
        /// lines to the implementor.
        /// </summary>
        public int Lines { get; set; }

        /// <summary>
        /// While left at the disabled marker, ApplyToImplementor skips it and the implementor keeps
        /// its own line break position.
        /// </summary>
        public int LineBreakPosition { get; set; } = TextElementStyle.LINEBREAK_POSITION_DISABLED;

        public int MaxCharacter { get; set; }

        /// <summary>
        /// Defaults to 0 here, whereas the button style starts at 0.5, and it is always assigned.
        /// </summary>
        public float MinimumScalingFactor { get; set; }

        public TextAlignment TextAlignment { get; set; } = TextAlignment.Left;

        public Color TextColor { get; set; } = Color.BLACK;

        /// <inheritdoc />
        public override void ApplyToImplementor(IUIElementStyleImplementor implementor)
        {
            base.ApplyToImplementor(implementor);
            // Throws InvalidCastException if the implementor is not an edit-text implementor; by
            // then the base settings are already applied.
            IEditTextStyleImplementor editTextStyleImplementor = (IEditTextStyleImplementor)implementor;

            // A null HintColor keeps the platform default hint colour.
            if (HintColor != null)
            {
                editTextStyleImplementor.HintColor = HintColor;
            }

            if (LineBreakPosition != TextElementStyle.LINEBREAK_POSITION_DISABLED)
            {
                editTextStyleImplementor.LineBreakPosition = LineBreakPosition;
            }

            editTextStyleImplementor.KeyboardType = KeyboardType;
            // Font is assigned even when null, unlike in the button and text styles.
            editTextStyleImplementor.Font = Font;
            editTextStyleImplementor.KeyboardAppearance = KeyboardAppearance;
            editTextStyleImplementor.KeyboardReturnType = KeyboardReturnType;
            editTextStyleImplementor.TextColor = TextColor;
            editTextStyleImplementor.TextAlignment = TextAlignment;
            // Zero means no limit; the implementor keeps its own value.
            if (MaxCharacter != 0)
            {
                editTextStyleImplementor.MaxCharacter = MaxCharacter;
            }

            editTextStyleImplementor.AllCaps = AllCaps;
            editTextStyleImplementor.AllowOnlyAlphanumericCharacters = AllowOnlyAlphanumericCharacters;
            editTextStyleImplementor.Lines = Lines;
            editTextStyleImplementor.LineBreak = LineBreak;
            editTextStyleImplementor.AdjustFontSizeToWidth = AdjustFontSizeToWidth;
            editTextStyleImplementor.MinimumScalingFactor = MinimumScalingFactor;
        }
    }
}
