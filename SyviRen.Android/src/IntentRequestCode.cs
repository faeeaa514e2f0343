/*
 * Lists fixed integer request codes; None is zero, and the other codes are distinct.
 */
namespace SyviRen.Android
{
    public enum IntentRequestCode
    {
        None = 0,
        SendEmailRequest = 1015,
        Notification = 1016,
        InstallCanceled = 2000,
    }
}
