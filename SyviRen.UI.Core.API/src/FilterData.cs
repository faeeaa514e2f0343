/*
 * Plain record for one choice in the filter pop-up, sent to the apply callback when the user
 * clicks it.
 */
using Communication.Galaxie;
using SyviRen.UI.Core.API.Controller;

namespace SyviRen.UI.Core.API
{
    public class FilterData
    {
        public SortCriteria CriteriaID { get; set; } = SortCriteria.MostPopular;
        /// <summary>
        /// Empty by default, but holds null for the inserted "All" entries.
        /// </summary>
        public string ID { get; set; } = "";
        public FilterTypes FilterType { get; set; }
        public bool IsSelected { get; set; }
        public string Name { get; set; }
    }
}
