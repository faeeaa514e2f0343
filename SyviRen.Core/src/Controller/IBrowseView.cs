/*
 * Extends the list base view with header and filter support. The controller registers a callback
 * for filter presses, updates the filter label and header item, and tracks which FilterTypes are
 * in use.
 */
using System;
using Cyrodor.UI.Core.API.UIElement;
using Communication.Galaxie.Model;
using SyviRen.Core.Filter;
using Communication.Galaxie;
using SyviRen.Core.Behavior;

namespace SyviRen.Core.Controller
{
    public interface IBrowseView : IListBaseView
    {
        bool HasHeader { get; set; }
        FilterTypes FiltersUsed { get; set; }

        void SetOnFilterPressed(Action<FilterTypes> onFilterPressed);
        void UpdateFilterLabel(FilterData filterToApply);
        void SetHeaderInfo(ISKListItem listItem);
    }
}
