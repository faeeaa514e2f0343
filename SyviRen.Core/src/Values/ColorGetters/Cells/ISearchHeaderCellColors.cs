/*
 * Supplies a search header cell's colors: background, and header, query and view-more text.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Cells
{
    public interface ISearchHeaderCellColors
    {
        Color Background { get;  }

        Color HeaderText { get; }

        Color QueryText { get; }

        Color ViewMoreText { get;  }
    }
}
