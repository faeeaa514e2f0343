/*
 * Supplies account and settings screen colors: background, account info background with left and
 * right text, settings text, and a loading behaviour style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public interface IAccountAndSettingsColors
    {
        Color AccountInfoBackground { get; }

        Color AccountInfoLeftText { get; }

        Color AccountInfoRightText { get; }

        Color SettingsText { get; }

        Color Background { get; }
        
        LoadingBehaviourStyle LoadingStyle { get;  }
    }
}
