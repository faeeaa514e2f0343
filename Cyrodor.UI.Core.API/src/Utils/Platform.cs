/*
 * Target platforms the framework distinguishes: iOS and Android.
 */
namespace Cyrodor.UI.Core.API.Utils
{
    public enum Platform
    {
        IOS,
        Android
    }
}
