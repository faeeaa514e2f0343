/*
 * Declares a disposable model that notifies property changes and takes create, pause and resume
 * lifecycle calls.
 */
using System;
using System.ComponentModel;

namespace Cyrodor.UI.Core.API.ViewModel
{
    public interface IModel : INotifyPropertyChanged, IDisposable
    {
        void OnCreate();
        void Pause();
        void PauseTransitionComplete();
        void Resume();
        void ResumeTransitionComplete();
    }
}
