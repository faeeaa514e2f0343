/*
 * Declares a disposable gesture recognizer that is attached to a view and can be switched off. It
 * raises fling events carrying two floats and touch events; TouchEventType names the four touch
 * phases.
 */
using System;

namespace Cyrodor.UI.Core.API.Component
{
    public interface IGestureRecognizer : IDisposable
    {
        bool Enabled { get; set; }
        void SetView(UIElement.IUIElement element);

        event Action<float, float> OnFling;
        event Action<TouchEventArg> OnTouch;
    }

    public enum TouchEventType
    {
        TouchDown,
        TouchMoved,
        TouchUp,
        TouchCancelled
    }
}
