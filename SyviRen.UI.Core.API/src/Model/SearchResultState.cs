/*
 * Lists the search result display states, with Initial as the default value.
 */
namespace SyviRen.UI.Core.API.Model
{
    public enum SearchResultState
    {
        Initial,
        Loading,
        NoResults,
        ShowList,
        Error
    }
}
