/*
 * Holds the supported device orientation as one settable DeviceOrientation value.
 */
namespace Cyrodor.UI.Core.API.Component
{
    public interface IOrientationManager
    {
        DeviceOrientation SupportedOrientation { get; set; }
    }
}
