/*
 * List view control: set an adapter, replace the data with an immutable list of cell models,
 * invalidate, and scroll to a position with a snap position and an optional smooth scroll. It also
 * tracks the first visible position and reports scroll-state changes.
 */
using System;
using System.Collections.Immutable;
using Cyrodor.UI.Core.API.List;
using Cyrodor.UI.Core.API.List.Model;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IListProperty
    {
        int FirstVisiblePosition { get; set; }
        Action<ScrollState> OnScrollStateChanged { get; set; }

        void Invalidate();

        void ScrollTo(int position, ScrollSnapPosition scrollSnapPosition, bool smooth);

        void SetAdapter(IListAdapter adapter);

        void UpdateData(IImmutableList<ICellModel> value);
    }
}
