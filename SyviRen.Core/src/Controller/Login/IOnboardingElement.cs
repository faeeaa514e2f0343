/*
 * Defines the commands onboarding pages raise, and the container contract that reports the chosen
 * command through its OnCommand event.
 */
using System;
using SyviRen.Core.Model;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.Controller.Login
{
    /// <summary>
    /// Commands raised by onboarding pages.
    /// </summary>
    public enum OnboardingCommand
    {
        Next,
        Upgrade,
        Register,
        Done
    }

    public interface IOnboardingElement : IUIElementContainer
    {
        event Action<OnboardingCommand> OnCommand;
    }
}
