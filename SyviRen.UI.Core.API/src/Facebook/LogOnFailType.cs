/*
 * Lists why a log-on failed: an error, a missing email, or a cancel.
 */
namespace SyviRen.UI.Core.API.Facebook
{
    public enum LogOnFailType
    {
        Error,
        NoEmail,
        Cancel
    }
}
