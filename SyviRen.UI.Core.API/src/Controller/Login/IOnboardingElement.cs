/*
 * Declares a UI element container that also raises OnboardingCommand values through OnCommand.
 */
using SyviRen.UI.Core.API.Controller.Login;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using System;


namespace SyviRen.UI.Core.API.Controller.Login
{
    public interface IOnboardingElement : IUIElementContainer
    {
        // Events
        event Action<OnboardingCommand> OnCommand;
    }
}
