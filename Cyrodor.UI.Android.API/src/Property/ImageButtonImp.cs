/*
 * Shows a button's images from drawable resource names. Setting either name rebuilds a
 * StateListDrawable that holds a pressed image and a default image, then puts it where the view
 * type allows: image views get it as their image, text views as the drawable left of the text, and
 * other views as their background.
 */
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using global::Android.Graphics.Drawables;
using global::Android.Util;
using global::Android.Widget;
using View = global::Android.Views.View;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>
    /// Images of a button by resource name: one for the normal state, one while pressed.
    /// </summary>
    public class ImageButtonImp : DisposablePropertyImp<View>, IImageButtonPropertyImp
    {
        private string image;
        private string imagePressed;

        public string Image
        {
            get => image;
            set
            {
                image = value;
                Apply();
            }
        }

        public string ImagePressed
        {
            get => imagePressed;
            set
            {
                imagePressed = value;
                Apply();
            }
        }

        /// <summary>
        /// The pressed state is added before the wildcard because a StateListDrawable uses the
        /// first state that matches, and the wildcard matches every state; in the other order the
        /// pressed image would never show. A missing name leaves its state out, so with neither
        /// image the list is empty.
        /// </summary>
        protected void Apply()
        {
            var states = new StateListDrawable();
            var pressed = GetDrawable(imagePressed);
            if (pressed != null)
            {
                states.AddState(new[] { global::Android.Resource.Attribute.StatePressed }, pressed);
            }
            var normal = GetDrawable(image);
            if (normal != null)
            {
                states.AddState(StateSet.WildCard, normal);
            }
            if (NativeView is ImageView imageView)
            {
                imageView.SetImageDrawable(states);
            }
            else if (NativeView is TextView textView)
            {
                // A button with text keeps its background for the element's colours; the images
                // sit beside the text.
                textView.SetCompoundDrawablesWithIntrinsicBounds(states, null, null, null);
            }
            else
            {
                NativeView.Background = states;
            }
        }

        private Drawable GetDrawable(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            var context = NativeView.Context;
            // GetIdentifier returns 0 when the app's package has no drawable of that name, which
            // maps to null here.
            var id = context.Resources.GetIdentifier(name, "drawable", context.PackageName);
            return id == 0 ? null : context.Resources.GetDrawable(id, context.Theme);
        }
    }
}
