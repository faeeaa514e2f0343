/*
 * Size and gravity for an element. Width and height each have an integer value, a percent and a
 * SizeMode, and gravity is set separately for each axis.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface ILayoutParams
    {
        int Height { get; set; }
        SizeMode HeightMode { get; set; }
        float HeightPercent { get; set; }
        LayoutGravity HorizontalLayoutGravity { get; set; }
        LayoutGravity VerticalLayoutGravity { get; set; }
        int Width { get; set; }
        SizeMode WidthMode { get; set; }
        float WidthPercent { get; set; }
    }
}
