/*
 * Holds the paging and sorting choices for list requests as a mutable value type, so each
 * assignment or return copies it.
 */
using System.Collections.Generic;

namespace Communication.Galaxie.Request.Parameters
{
    public struct PaginatedListOption
    {
        public IEnumerable<DataOption> DataOption { get; set; }
        public int MaxItem { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public SortCriteria SortCriteria { get; set; }
        public SortOrder SortOrder { get; set; }
    }
}
