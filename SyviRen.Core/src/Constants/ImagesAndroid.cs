/*
 * Groups resource names for Android: launcher icons, notification icons for each brand, and inner
 * and outer spinner images. Each is a getter-only static property set once when the type
 * initializes.
 */
namespace SyviRen.Core.Constants
{
    public class ImagesAndroid
    {
        public static string Icon { get; } = "icon";
        public static string IconNotificationSellezo { get; } = "icon_notification_sellezo";
        public static string IconNotificationCyrodor { get; } = "icon_notification_cyrodor";
        public static string IconR { get; } = "icon_r";
        public static string IconSellezo { get; } = "icon_sellezo";
        public static string IconSellezoR { get; } = "icon_sellezo_r";
        public static string Spinner48InnerHolo { get; } = "spinner_48_inner_holo";
        public static string Spinner48OuterHolo { get; } = "spinner_48_outer_holo";
    }
}
