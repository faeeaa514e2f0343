using Communication.Galaxie.Model;

namespace SyviRen.Core.Model
{
    /// <summary>
    ///     State of your search request.
    /// </summary>
    public enum SearchResultState
    {
        /// <summary>
        ///     The initial state / state of textbox is empty
        /// </summary>
        Initial,

        /// <summary>
        ///     Show list is loading.
        /// </summary>
        Loading,

        /// <summary>
        ///     Loading is done and the list is empty.
        /// </summary>
        NoResults,

        /// <summary>
        ///     Loading is done and list is to be displayed.
        /// </summary>
        ShowList,

        /// <summary>
        ///     Network exception happen.
        /// </summary>
        Error
    }
}
