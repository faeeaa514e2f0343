/*
 * Lists the actions that a settings screen can request.
 */
namespace SyviRen.UI.Core.API.Controller
{
    public enum SettingsAction
    {
        Subscribe,
        Manage,
        Restore,
        ProductRegistration,
        OpenCommunicationPreferences,
        CheckForUpdates
    }
}
