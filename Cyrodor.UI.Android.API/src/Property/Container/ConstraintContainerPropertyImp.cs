using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.UIElement;
using global::Android.Views;
using View = global::Android.Views.View;

namespace Cyrodor.UI.Android.API.Property.Container
{
    /// <summary>
    /// Guidelines and barriers are views of the ConstraintLayout, added like other children.
    /// </summary>
    public class ConstraintContainerPropertyImp : DisposablePropertyImp<ViewGroup>, IConstraintContainerPropertyImp
    {
        public void AddChild(IGuidelineElement guideline)
        {
            Add((INativeProperty) guideline);
        }

        public void AddChild(IBarrierElement barrier)
        {
            Add((INativeProperty) barrier);
        }

        private void Add(INativeProperty element)
        {
            var view = (View) element.NativeElement;
            (view.Parent as ViewGroup)?.RemoveView(view);
            // A constraint set names the children of its layout by their ids.
            if (view.Id == View.NoId) view.Id = View.GenerateViewId();
            NativeView.AddView(view);
        }
    }
}
