namespace Communication.Galaxie.Model
{
    /// <summary>
    /// Paginated list item
    /// </summary>
    public class PaginatedListItem : DataModel
    {
        #region Attributes
        private DataModel data;
        #endregion Attributes

        /// <summary>
        /// Main DataModel term - can be one of the following Types: Artist, KaraokeSong.
        /// </summary>
        /// <example>
        /// Artist
        /// </example>
        public virtual DataModel Data
        {
            get { return data; }
            set
            {
                // Set-once: after the first non-null assignment, later assignments are ignored. A
                // null first value throws on GetType.
                if (data == null)
                {
                    System.Type type = value.GetType();

                    // Exact type match only, so subclasses get no DataType or Id.
                    if (typeof(Artist) == type)
                    {
                        DataType = DataType.Artist;
                        Id = ((Artist)value).Id;
                    }
                    else if (typeof(KaraokeSong) == type)
                    {
                        DataType = DataType.KaraokeSong;
                        Id = ((KaraokeSong)value).ID;
                    }
                    data = value;
                }
            }
        }

        /// <summary>
        /// Paginated list source type
        /// </summary>
        public virtual DataType DataType
        {
            get;
            private set;
        }

        /// <summary>
        /// History item 
        /// </summary>
        public virtual HistoryItem History
        {
            get;
            internal set;
        }

        /// <summary>
        /// Unique identifier of the model
        /// </summary>
        public virtual string Id
        {
            get;
            private set;
        }
    }
}
