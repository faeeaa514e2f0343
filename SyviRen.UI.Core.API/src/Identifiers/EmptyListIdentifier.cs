/*
 * Holds the string identifier used for an empty-list element.
 */
namespace SyviRen.UI.Core.API.Identifiers
{
    public class EmptyListIdentifier
    {
        public const string EMPTY_LIST = "empty_list";
    }
}
