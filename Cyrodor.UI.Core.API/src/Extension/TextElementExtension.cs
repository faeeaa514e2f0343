/*
 * Builds styled text from a text element. The element's font and colour become the base style, and
 * one extra style is applied to chosen substrings.
 */
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Extension
{
public static class TextElementExtension
{
public static void CopyTextStyleTo(this ITextElement textElement, AttributedText attributedText)
{
attributedText.Font = textElement.Font;
attributedText.TextColor = textElement.TextColor;
}

public static AttributedText MakeAttributedText(this ITextElement textElement, string fullString, string[] fragments, TextAttributes fragmentStyle)
{
var attributedText = new AttributedText(fullString);

textElement.CopyTextStyleTo(attributedText);

foreach (var fragment in fragments)
{
// IndexOf finds only the first occurrence, ordinally. A missing fragment gives −1 and is skipped
// by the check below. An empty fragment matches at 0 with length 0.
var range = new Range(fullString.IndexOf(fragment, System.StringComparison.Ordinal), fragment.Length);
if (range.Start >= 0)
{
attributedText.AddAttribute(range, fragmentStyle);
}
}

return attributedText;
}
}
}
