/*
 * Declares the lifecycle a behavior follows once a controller takes it through AddBehaviour. The
 * steps are binding, creation, pause and resume, each with a transition-complete step, and
 * disposal.
 */
using System;
using System.Collections.Immutable;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Core.API.Behavior
{
    public interface IBehavior : IDisposable
    {
        void DoBinding(Binding bindingView);
        void OnCreate();
        void Pause();
        void PauseTransitionComplete();
        void Resume();
        void ResumeTransitionComplete();
    }
}
