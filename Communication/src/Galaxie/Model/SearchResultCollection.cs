/*
 * Collects paginated lists for a search result in a list created empty; the add and clear methods
 * act on that same list, which callers can also reach through PaginatedLists.
 */
using System.Collections.Generic;


namespace Communication.Galaxie.Model
{
    public class SearchResultCollection : DataModel
    {
        public void AddPaginatedList(PaginatedList aPaginatedList)
        {
            PaginatedLists.Add(aPaginatedList);
        }

        public void ClearPaginatedLists()
        {
            PaginatedLists.Clear();
        }
 
        public IList<PaginatedList> PaginatedLists
        {
            get;

        } = new List<PaginatedList>();
    }
}
