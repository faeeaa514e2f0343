/*
 * Supplies a device identifier as a string.
 */
namespace Cyrodor.UI.Core.API.Utils
{
    public interface IDeviceId
    {
        string GetId();
    }
}
