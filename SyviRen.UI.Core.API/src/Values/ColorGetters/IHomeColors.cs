/*
 * Declares the home screen background, header text and image loading colors, plus a loading style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public interface IHomeColors
    {
        Color Background { get; }
        Color HeaderText { get; }
        Color ImageLoading { get; }
        LoadingBehaviourStyle LoadingStyle { get; }
    }
}
