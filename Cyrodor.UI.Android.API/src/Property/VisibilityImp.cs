/*
 * Maps a view's alpha and Android visibility states to the element's opacity and visibility.
 * Invisible and Gone map one to one in both directions, and any other value on either side becomes
 * Visible.
 */
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using global::Android.Views;
using View = global::Android.Views.View;

namespace Cyrodor.UI.Android.API.Property
{
    public class VisibilityImp : DisposablePropertyImp<View>, IVisibilityPropertyImp
    {
        public float Opacity
        {
            get => NativeView.Alpha;
            // Alpha runs from 0, fully transparent, to 1, opaque.
            set => NativeView.Alpha = value;
        }

        public Visibility Visibility
        {
            get
            {
                // Gone removes the view from layout while Invisible keeps its space, so the two
                // must stay distinct.
                switch (NativeView.Visibility)
                {
                    case ViewStates.Invisible:
                        return Visibility.Invisible;
                    case ViewStates.Gone:
                        return Visibility.Gone;
                    default:
                        return Visibility.Visible;
                }
            }
            set
            {
                switch (value)
                {
                    case Visibility.Invisible:
                        NativeView.Visibility = ViewStates.Invisible;
                        break;
                    case Visibility.Gone:
                        NativeView.Visibility = ViewStates.Gone;
                        break;
                    default:
                        NativeView.Visibility = ViewStates.Visible;
                        break;
                }
            }
        }
    }
}
