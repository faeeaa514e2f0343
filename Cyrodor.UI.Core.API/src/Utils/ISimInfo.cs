/*
 * Reports the carrier name of the device's SIM.
 */
namespace Cyrodor.UI.Core.API.Utils
{
    public interface ISimInfo
    {
        string SimCarrier { get; }
    }
}
