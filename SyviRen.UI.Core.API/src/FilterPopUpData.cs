/*
 * Input for one filter pop-up: which filter to show, the current choice to mark, and the list type
 * that decides which sort options are offered.
 */
using Communication.Galaxie;
using SyviRen.UI.Core.API.Controller;

namespace SyviRen.UI.Core.API
{
    public class FilterPopUpData
    {
        public FilterPopUpData(FilterTypes filterType, string currentSelection, SortCriteria currentSort, ListType listType)
        {
            FilterType = filterType;
            CurrentSelection = currentSelection;
            CurrentSort = currentSort;
            ListType = listType;
        }

        public string CurrentSelection { get; set; }
        public SortCriteria CurrentSort { get; set; }
        public FilterTypes FilterType { get; set; }
        public ListType ListType { get; set; }
    }
}
