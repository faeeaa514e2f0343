/*
 * Exposes a compound button's checked and enabled state and forwards checked changes to OnChange.
 * The handler is subscribed when the element is set and removed on dispose. It reads OnChange when
 * an event fires, so setting Checked in code also reaches the action.
 */
using System;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using global::Android.Widget;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>
    /// Checked state of a switch; OnChange hears every change of it.
    /// </summary>
    public class ToggleImp : DisposablePropertyImp<CompoundButton>, ITogglePropertyImp
    {
        public bool Checked
        {
            get => NativeView.Checked;
            set => NativeView.Checked = value;
        }

        public bool Enabled
        {
            get => NativeView.Enabled;
            set => NativeView.Enabled = value;
        }

        public Action<bool> OnChange { get; set; }

        protected override void OnElementSet()
        {
            base.OnElementSet();
            if (NativeView != null)
            {
                NativeView.CheckedChange += OnCheckedChange;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The handler is only removed while a view is still present; without one, OnChange is
            // also left as it is.
            if (disposing && NativeView != null)
            {
                NativeView.CheckedChange -= OnCheckedChange;
                OnChange = null;
            }
            base.Dispose(disposing);
        }

        private void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            OnChange?.Invoke(e.IsChecked);
        }
    }
}
