using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface;
using global::Android.Views;
using View = global::Android.Views.View;

namespace Cyrodor.UI.Android.API.Property.Container
{
    /// <summary>
    /// Children of a container element are the child views of its native ViewGroup.
    /// </summary>
    public class ContainerPropertyImp : ContainerPropertyBaseImp
    {
        protected ViewGroup NativeViewGroup => (ViewGroup) Element?.NativeElement;

        public override bool ClipsToBounds
        {
            get => NativeViewGroup?.ClipChildren ?? true;
            set
            {
                if (NativeViewGroup != null)
                {
                    NativeViewGroup.ClipChildren = value;
                }
            }
        }

        protected override void AddToNativeContainer(INativeProperty element)
        {
            var view = (View) element.NativeElement;
            (view.Parent as ViewGroup)?.RemoveView(view);
            // A constraint set names the children of its layout by their ids.
            if (view.Id == View.NoId) view.Id = View.GenerateViewId();
            NativeViewGroup.AddView(view);
        }
    }
}
