/*
 * Groups PaginatedList objects in one collection created empty by the constructor; the private
 * setter means outside code can add or remove lists but not replace the collection.
 */
using System.Collections.Generic;


namespace Communication.Galaxie.Model
{
    /// <summary>
    /// Paginated list collection.
    /// </summary>
    public class PaginatedListCollection : DataModel
    {
        public PaginatedListCollection()
        {
            Lists = new List<PaginatedList>();
        }

        public ICollection<PaginatedList> Lists
        {
            get;
            private set;
        }
    }
}
