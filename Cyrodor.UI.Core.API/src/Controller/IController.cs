/*
 * Declares a disposable screen controller. It creates and holds a view, carries a title, a page id
 * and header components, knows its navigation controller and whether it is rotating, and accepts
 * behaviors. It receives pause, resume and transition-complete calls whose progress State reports
 * as a ControllerState; OnBackPressed answers with a bool.
 */
using System;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Controller
{
    public interface IController : IDisposable
    {
        HeaderComponents HeaderComponents { get; }
        ControllerState State { get; }
        string Title { get; }

        bool IsRotating { get; set; }
        ICyrodorNavigationController NavigationController { get; set; }
        string PageID { get; set; }
        IUIElement View { get; set; }

        void AddBehaviour(IBehavior behavior);
        void CreateView();
        void Hide();
        bool OnBackPressed();
        void Pause();
        void PauseTransitionComplete();
        void Resume();
        void ResumeTransitionComplete();
    }
}
