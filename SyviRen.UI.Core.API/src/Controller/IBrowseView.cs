/*
 * Browse list screen with an optional header filled from a list item, and filters: the view
 * reports filter presses and shows the label for the filter applied.
 */
using System;
using Communication.Galaxie;
using SyviRen.UI.Core.API.Behavior;

namespace SyviRen.UI.Core.API.Controller
{
    public interface IBrowseView : IListBaseView
    {
        bool HasHeader { get; set; }

        FilterTypes FiltersUsed { get; set; }
        void SetOnFilterPressed(Action<FilterTypes> onFilterPressed);
        void UpdateFilterLabel(FilterData filterToApply);

        void SetHeaderInfo(ISKListItem listItem);

    }

    /// <summary>
    /// Values are bit flags and combine; Sort | Genre gives 0x05.
    /// </summary>
    [Flags]
    public enum FilterTypes
    {
        None = 0x00,
        Sort = 0x01,
        Era = 0x02,
        Genre = 0x04,
        Language = 0x08
    }
}
