/*
 * Declares the contract for a disposable UI container that holds a video player's controls as
 * settable slots: play, pause, screen-mode, next and previous, buffering, a seek bar and two time
 * labels. It also has a main and a controls container and show and hide calls.
 */
using System;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.Video.Core
{
    public interface IPlayerControlsContainer : IUIElementContainer, IUIElement, IUIElementStyle, IGraphicProperty, IVisibilityProperty, IPaddingProperty, IMarginProperty, ILayoutParams, IAccessibilityProperty, IEnabled, IClickableProperty, IPositionProperty, IFrameProperty, INativeProperty, IDisposable, IContainerProperty, IContainerDebugName
    {
        IUIElement Pause{get;set;}
        IUIElement Play{get;set;}
        IUIElement NormalScreen{get;set;}
        IUIElement FullScreen{get;set;}
        IUIElement Next{get;set;}
        IUIElement Previous{get;set;}
        IUIElement Buffering{get;set;}
        /// <summary>
        /// Unlike the plain IUIElement button slots, this slot needs a seek bar element.
        /// </summary>
        ISeekBarElement Seek{get;set;}
        ITextElement CurrentTime{get;set;}
        ITextElement TotalTime{get;set;}
        IUIElementContainer MainContainer{get;set;}
        IUIElementContainer ControlsContainer{get;set;}
        /// <summary>
        /// Show and Hide take no arguments and return nothing.
        /// </summary>
        void Show();
        void Hide();
    }
}
