/*
 * String identifiers for the logs settings screen's reset-all and enable-all buttons.
 */
namespace SyviRen.UI.Core.API.Identifiers
{
    public class LogsSettingsIdentifier
    {
        public const string RESET_ALL_BUTTON = "reset_all_button";
        public const string ENABLE_ALL_BUTTON = "enable_all_button";
    }
}
