/*
 * Controls, through a single flag, whether the screen is kept on.
 */
namespace Cyrodor.UI.Core.API.Component
{
    public interface IScreenSaver
    {
        bool KeepScreenOn { get; set; }
    }
}
