/*
 * Colors for a search header cell: the background plus header, query and view-more text.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Cells
{
    public interface ISearchHeaderCellColors
    {
        Color Background { get; }
        Color HeaderText { get; }
        Color QueryText { get; }
        Color ViewMoreText { get; }
    }
}
