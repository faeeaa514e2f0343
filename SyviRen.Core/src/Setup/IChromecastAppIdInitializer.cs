/*
 * Declares a single parameterless call that sets up Chromecast support.
 */
namespace SyviRen.Core.Setup
{
    public interface IChromecastAppIdInitializer
    {
        void InitChromecast();
    }
}
