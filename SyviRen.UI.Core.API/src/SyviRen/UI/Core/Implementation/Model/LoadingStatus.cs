/*
 * Loading states; Unsetted comes first, so it is the default value.
 */
namespace SyviRen.UI.Core.Implementation.Model
{
    public enum LoadingStatus
    {
        Unsetted,
        Loading,
        Done,
        Error
    }
}
