/*
 * Backs a window layer: touch pass-through goes straight to the layer view, and hiding the status
 * bar sets or clears the fullscreen flag on the window of whichever activity the activity service
 * holds at that moment.
 */
using Cyrodor.UI.Android.API.Component;
using Cyrodor.UI.Android.API.Service;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using global::Android.Views;

namespace Cyrodor.UI.Android.API.Property.Container
{
    /// <summary>
    /// A layer of the window: whether touches pass through it, and whether it hides the status bar
    /// of the current activity.
    /// </summary>
    public class UIForegroundWindowPropertyImp : DisposablePropertyImp<CyrodorLayerView>, IUIForegroundWindowPropertyImp
    {
        private readonly IActivityService activityService;
        private bool hideStatusBar;

        public UIForegroundWindowPropertyImp(IActivityService activityService)
        {
            this.activityService = activityService;
        }

        public ClickPassThrough ClickPassThrough
        {
            get => NativeView.ClickPassThrough;
            set => NativeView.ClickPassThrough = value;
        }

        public bool HideStatusBar
        {
            get => hideStatusBar;
            set
            {
                // The value is stored even when there is no activity, and it is not applied later
                // when one appears.
                hideStatusBar = value;
                var window = activityService.Activity?.Window;
                if (value)
                {
                    // The flag belongs to the activity's window, not the layer, so it affects the
                    // whole window and stays until false is set.
                    window?.AddFlags(WindowManagerFlags.Fullscreen);
                }
                else
                {
                    window?.ClearFlags(WindowManagerFlags.Fullscreen);
                }
            }
        }
    }
}
