/*
 * Passes a view's content description, enabled state and accessibility importance to and from the
 * core element.
 */
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using global::Android.Views;
using View = global::Android.Views.View;

namespace Cyrodor.UI.Android.API.Property
{
    public class AccessibilityImp : DisposablePropertyImp<View>, IAccessibilityPropertyImp
    {
        public string AccessibilityLabel
        {
            get => NativeView.ContentDescription;
            set => NativeView.ContentDescription = value;
        }

        public bool Enabled
        {
            get => NativeView.Enabled;
            set => NativeView.Enabled = value;
        }

        public bool IsAccessibilityElement
        {
            // Auto and NoHideDescendants also read as true; a set writes only Yes or No, so Auto
            // is never restored by setting true.
            get => NativeView.ImportantForAccessibility != ImportantForAccessibility.No;
            set => NativeView.ImportantForAccessibility = value ? ImportantForAccessibility.Yes : ImportantForAccessibility.No;
        }
    }
}
