/*
 * Supplies colors for a cast-devices popup's dialog, titles, device rows and disconnect text.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Component
{
    public interface ICastDevicesPopupColors
    {
        Color CastDeviceText { get; }

        Color DialogBackground { get; }

        Color DisconnectText { get; }

        /// <summary>
        /// Unlike the other members, EqualizerJson is a string, not a Color.
        /// </summary>
        string EqualizerJson { get; }

        Color PopupTitle { get; }

        Color SelectDeviceTitle { get; }

        Color SelectedDeviceBackground { get; }
    }
}
