/*
 * A multiline stack: a line count, plus spacing between items and between lines.
 */
namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IMultilineStackProperty
    {
        int InteritemSpacing { get; set; }
        int Lines { get; set; }
        int LineSpacing { get; set; }
    }
}
