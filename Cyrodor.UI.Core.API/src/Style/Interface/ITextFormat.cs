/*
 * Text layout settings: line count and break mode, alignment, and optional font shrinking to fit
 * the width, down to a minimum scale.
 */
namespace Cyrodor.UI.Core.API.Style.Interface
{
    public interface ITextFormat
    {
        bool AdjustFontSizeToWidth { get; set; }
        LineBreak LineBreak { get; set; }
        int LineBreakPosition { get; set; }
        int Lines { get; set; }
        float MinimumScalingFactor { get; set; }
        TextAlignment TextAlignment { get; set; }
    }
}
