/*
 * Converts a core AttributedText into an Android SpannableStringBuilder. The plain text is
 * appended once. Each attributed range then gets font, size, colour and underline spans. Every
 * part of the text not covered by an attributed range is styled with the text's default
 * TextAttributes. The ranges are collected while the explicit attributes are applied, so the
 * uncovered parts can be worked out afterwards from the full 0..Length range.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Widget;
using Cyrodor.UI.Android.API.Component;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Extension;
using System.Collections.Generic;

namespace Cyrodor.UI.Android.API.Extension
{
    public static class AttributedTextExtension
    {

        public static SpannableStringBuilder ToNative(this AttributedText attributedText)
        {
            var stringBuilder = new SpannableStringBuilder();
            stringBuilder.Append(attributedText.Text);
            // Remembers every explicitly styled range so those ranges can be excluded when the
            // default styling is applied below.
            List<Core.API.Structure.Range> attributedTextElements = new List<Core.API.Structure.Range>();

            foreach (var textAttributedElement in attributedText.GetAttributes())
            {
                attributedTextElements.Add(textAttributedElement.Key);
                LoadAttributeToBuilder(textAttributedElement, stringBuilder);
            }

            // SplitByRemoving yields the parts of 0..Length that remain once the collected ranges
            // are removed. Only these parts receive the default TextAttributes, so explicit spans
            // are not overlaid by default ones.
            var unidentifiedTextElements =
                new Core.API.Structure.Range(0, attributedText.Text.Length).SplitByRemoving(attributedTextElements);

            foreach (var unidentifiedTextElement in unidentifiedTextElements)
            {
                LoadAttributeToBuilder(new KeyValuePair<Core.API.Structure.Range, TextAttributes>(unidentifiedTextElement, attributedText.TextAttributes), stringBuilder);
            }

            return stringBuilder;
        }

        private static void LoadAttributeToBuilder(KeyValuePair<Core.API.Structure.Range,TextAttributes> keyValuePair,
                    SpannableStringBuilder stringBuilder)
        {
            var range = keyValuePair.Key;
            var start = range.Start;
            var end = range.End;
            var attribute = keyValuePair.Value;
            // A null attribute set adds no spans, leaving that range unstyled.
            if (attribute == null) return;
            if (attribute.Font != null)
            {
                var font = attribute.Font;
                // System fonts are applied by family name through TypefaceSpan. Other fonts use
                // CustomFontSpan with the converted native font.
                stringBuilder.SetSpan(!font.IsSystemFont ? new CustomFontSpan(font.FontFamily, font.ToNative())
                    : new TypefaceSpan(font.GetFamily()),
                    start, end, SpanTypes.ExclusiveExclusive);

                stringBuilder.SetSpan(new StyleSpan(font.GetTypefaceStyle()), start, end,
                    SpanTypes.ExclusiveExclusive);

                // FontSize is treated as dp, converted to pixels and rounded to the nearest int.
                // The false argument tells AbsoluteSizeSpan the value is already in pixels.
                stringBuilder.SetSpan(
                new AbsoluteSizeSpan(System.Convert.ToInt32(System.Math.Round(
                    AndroidUtils.ConvertDpToPixels(attribute.Font.FontSize))), false),
                    start, end, SpanTypes.ExclusiveExclusive);
            }

            // Colour is applied even when no font is set. ExclusiveExclusive keeps text inserted
            // at either edge from inheriting the span.
            stringBuilder.SetSpan(new ForegroundColorSpan(attribute.TextColor.ToNative()), start, end,
                SpanTypes.ExclusiveExclusive);

            if (attribute.IsUnderline)
            {
                stringBuilder.SetSpan(new UnderlineSpan(), start, end,
                    SpanTypes.ExclusiveExclusive);
            }
        }
    }
}
