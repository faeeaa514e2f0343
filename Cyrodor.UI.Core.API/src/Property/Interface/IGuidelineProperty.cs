/*
 * Write-only guideline placement: a begin or end margin, a percent, and an orientation.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IGuidelineProperty
    {
        int BeginMargin { set; }
        int EndMargin { set; }
        Orientation Orientation { set; }
        float PercentMargin { set; }
    }
}
