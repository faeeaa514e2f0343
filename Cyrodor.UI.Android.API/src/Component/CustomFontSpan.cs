using Android.Graphics;
using Android.Text;
using Android.Text.Style;

namespace Cyrodor.UI.Android.API.Component
{
    /// <summary>
    /// Sets a font loaded from a file (not a system family) on the text it spans.
    /// </summary>
    public class CustomFontSpan : MetricAffectingSpan
    {
        public CustomFontSpan(string family, Typeface typeface)
        {
            Family = family;
            Typeface = typeface;
        }

        public string Family { get; }

        public Typeface Typeface { get; }

        public override void UpdateDrawState(TextPaint tp)
        {
            tp.Typeface = Typeface;
        }

        public override void UpdateMeasureState(TextPaint textPaint)
        {
            textPaint.Typeface = Typeface;
        }
    }
}
