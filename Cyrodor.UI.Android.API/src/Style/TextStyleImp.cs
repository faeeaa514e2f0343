/*
 * Applies text styling to the native TextView behind an element, filling in the base text style's
 * abstract settings and its change hooks for line break and alignment. Setters keep the value in a
 * field and push it to the view straight away, and the two hooks turn the neutral enums into
 * ellipsizing and gravity flags.
 */
using global::Android.Text;
using global::Android.Util;
using global::Android.Views;
using global::Android.Widget;
using Cyrodor.UI.Android.API.Component;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using TextAlignment = Cyrodor.UI.Core.API.Style.Interface.TextAlignment;

namespace Cyrodor.UI.Android.API.Style
{
    /// <summary>
    /// Text style of an element whose native view is a TextView: font, colour, lines, line break
    /// and alignment are set on the view.
    /// </summary>
    public class TextStyleImp : TextStyleBaseImp
    {
        private Font font;
        private Color textColor;
        private int lines;
        /// <summary>
        /// Stays -1 until set, and is passed on only when the view is an SCTextView.
        /// </summary>
        private int lineBreakPosition = -1;

        protected TextView NativeTextView => (TextView) Element.NativeElement;

        public override bool AdjustFontSizeToWidth { get; set; }

        public override float MinimumScalingFactor { get; set; }

        public override Font Font
        {
            get => font;
            set
            {
                font = value;
                // A null font is stored but leaves the view's size and typeface as they were.
                if (font == null)
                {
                    return;
                }
                // Font size is taken as dp, so it scales with screen density.
                NativeTextView.SetTextSize(ComplexUnitType.Dip, font.FontSize);
                NativeTextView.Typeface = font.ToNative();
            }
        }

        public override int LineBreakPosition
        {
            get => lineBreakPosition;
            set
            {
                lineBreakPosition = value;
                // Other TextView types ignore the position, although the value is still kept for
                // the getter.
                if (NativeTextView is SCTextView textView)
                {
                    textView.LineBreakPosition = value;
                }
            }
        }

        /// <summary>
        /// 0 means no limit.
        /// </summary>
        public override int Lines
        {
            get => lines;
            set
            {
                lines = value;
                // Zero maps to int.MaxValue, which lifts the line cap; 3 caps the view at three
                // lines.
                NativeTextView.SetMaxLines(value == 0 ? int.MaxValue : value);
            }
        }

        public override Color TextColor
        {
            get => textColor;
            set
            {
                textColor = value;
                NativeTextView.SetTextColor(value.ToNative());
            }
        }

        protected override void OnLineBreakChanged(LineBreak lineBreak)
        {
            switch (lineBreak)
            {
                case LineBreak.End:
                    NativeTextView.Ellipsize = TextUtils.TruncateAt.End;
                    break;
                case LineBreak.Middle:
                    NativeTextView.Ellipsize = TextUtils.TruncateAt.Middle;
                    break;
                case LineBreak.Start:
                    NativeTextView.Ellipsize = TextUtils.TruncateAt.Start;
                    break;
                // Any other line break turns ellipsizing off.
                default:
                    NativeTextView.Ellipsize = null;
                    break;
            }
        }

        protected override void OnTextAlignementChanged(TextAlignment textAlignment)
        {
            GravityFlags gravity = 0;
            // Left wins over Right when both flags are set, and neither means centred; the
            // vertical step below works the same way, with Top over Bottom. Example: Right |
            // Bottom gives Right | Bottom gravity, and Top alone gives CenterHorizontal | Top.
            gravity |= textAlignment.HasFlag(TextAlignment.Left) ? GravityFlags.Left
                : textAlignment.HasFlag(TextAlignment.Right) ? GravityFlags.Right : GravityFlags.CenterHorizontal;
            gravity |= textAlignment.HasFlag(TextAlignment.Top) ? GravityFlags.Top
                : textAlignment.HasFlag(TextAlignment.Bottom) ? GravityFlags.Bottom : GravityFlags.CenterVertical;
            NativeTextView.Gravity = gravity;
        }
    }
}
