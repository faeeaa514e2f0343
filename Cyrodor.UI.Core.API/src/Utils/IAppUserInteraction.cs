/*
 * Write-only switch that turns user interaction on or off; it cannot be read back.
 */
namespace Cyrodor.UI.Core.API.Utils
{
    public interface IAppUserInteraction
    {
        bool EnableUserInteraction { set; }
    }
}
