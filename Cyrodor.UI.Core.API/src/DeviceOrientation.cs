/*
 * Names device orientations; Any is the zero default.
 */
namespace Cyrodor.UI.Core.API
{
    public enum DeviceOrientation
    {
        Any,
        Landscape,
        Portrait
    }
}
