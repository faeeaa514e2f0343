/*
 * Pairs a sort criterion with its display label, one entry per sort option in FilterSelector's
 * table.
 */
using Communication.Galaxie;

namespace SyviRen.UI.Core.API
{
    public class SortCriteriaData
    {
        public SortCriteriaData(SortCriteria id, string name)
        {
            ID = id;
            Name = name;
        }

        public SortCriteria ID { get; set; }
        public string Name { get; set; }
    }
}
