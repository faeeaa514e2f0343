/*
 * Applies per-state text and background colors to a native Android button. Text colors for each
 * state build up in one wrapped color state list, which is handed back to the button after every
 * change. Background colors go to the button's ElementDrawable background instead. The TextColor
 * setter uses the same path for the normal state.
 */
using System.Linq;
using Cyrodor.UI.Android.API.Component;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Android.API.Style
{
    public class ButtonStyleImp : TextStyleImp, Core.API.Style.Interface.Implementor.IButtonStyleImplementor
    {
        /// <summary>
        /// Holds only the color last set through TextColor; the getter never reflects pressed-state
        /// colors.
        /// </summary>
        Core.API.Graphic.Color normalStateTextColor;
        ColorStateListWrapper textColorStateListWrapper = new ColorStateListWrapper();

        private global::Android.Widget.Button NativeButton
        {
            get
            {
                return (global::Android.Widget.Button)this.Element.NativeElement;
            }
        }

        public override Color TextColor {
            get
            {
                return normalStateTextColor;
            }
            set
            {
                normalStateTextColor = value;
                SetTextColorForState(normalStateTextColor, ControlElementState.Normal);
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            this.textColorStateListWrapper.Dispose();
            // After Dispose any call to SetTextColorForState throws a NullReferenceException,
            // because the wrapper is gone.
            this.textColorStateListWrapper = null;
        }

        public void SetBackgroundColorForState(Color backgroundColor, ControlElementState state)
        {
            // The cast requires the native background to be an ElementDrawable; any other drawable
            // type throws InvalidCastException.
            var background = (ElementDrawable)this.NativeButton.Background;

            background.SetBackgroundColorForState(backgroundColor, state);
        }

        public void SetTextColorForState(Color textColor, ControlElementState state)
        {
            int[] stateSet = null;

            switch(state)
            {
                case ControlElementState.Normal:
                    // The wildcard state set matches every state, so the normal color serves as
                    // the fallback for states with no entry of their own.
                    stateSet = global::Android.Util.StateSet.WildCard.ToArray();
                    break;
                case ControlElementState.Pressed:
                    stateSet = new int[] { global::Android.Resource.Attribute.StatePressed };
                    break;
                // For any other state, stateSet stays null and is passed to the wrapper unchanged.
                default:
                    break;
            }
            textColorStateListWrapper.SetColorForState(textColor.ToNative(), stateSet);
            // The whole list is reapplied so colors set earlier for other states stay in effect.
            this.NativeButton.SetTextColor(textColorStateListWrapper.ColorStateList);
        }
    }
}
