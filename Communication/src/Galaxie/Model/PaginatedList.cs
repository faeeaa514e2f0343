using System.Collections.Generic;


namespace Communication.Galaxie.Model
{
    /// <summary>
    /// Paginated list
    /// </summary>
    public class PaginatedList : DataModel
    {
        public PaginatedList()
        {
            Items = new List<PaginatedListItem>();
        }

        /// <summary>
        /// Current page
        /// </summary>
        public virtual int CurrentPage
        {
            get;
            internal set;
        }

        /// <summary>
        /// Is there another page available?
        /// </summary>
        public virtual bool HasNext
        {
            get;
            internal set;
        }

        /// <summary>
        /// Is there a previous page available?
        /// </summary>
        public virtual bool HasPrevious
        {
            get;
            internal set;
        }

        /// <summary>
        /// Paginated list items
        /// </summary>
        public virtual IList<PaginatedListItem> Items
        {
            get;
            private set;
        }

        /// <summary>
        /// Total number of results.
        /// </summary>
        public virtual int NbrResult
        {
            get;
            internal set;
        }

        /// <summary>
        /// Clone the paginated list.
        /// </summary>
        /// <returns>The cloned paginated list instance.</returns>
        public PaginatedList Clone()
        {
            // Copies page state and Token so the clone can keep paginating the same query.
            PaginatedList _clone = new PaginatedList()
            {
                CurrentPage = CurrentPage,
                HasNext = HasNext,
                HasPrevious = HasPrevious,
                NbrResult = NbrResult,
                Token = Token
            };
            // New list but the same item objects, so the clone shares its items with the original.
            foreach (PaginatedListItem _item in Items)
            {
                _clone.Items.Add(_item);
            }

            return _clone;
        }

        #region internal
        /// <summary>
        /// Token used to paginate paginated list contents
        /// </summary>
        internal virtual string Token
        {
            get;
            set;
        }
        #endregion
    }
}
