using Cyrodor.UI.Core.API.Property.Interface;
using View = global::Android.Views.View;

namespace Cyrodor.UI.Android.API.Extension
{
    public static class NativePropertyExtension
    {
        /// <summary>
        /// The id of the element's native view; a view without one gets a new generated id, so
        /// constraints can name it.
        /// </summary>
        public static int GetID(this INativeProperty element)
        {
            var view = (View) element.NativeElement;
            if (view.Id == View.NoId)
            {
                view.Id = View.GenerateViewId();
            }
            return view.Id;
        }
    }
}
