namespace Cyrodor.UI.Core.API.UIElement
{
    using System;
    using Factory;
    using Property.Interface;
    using Property.Interface.Implementor;

    /// <summary>
    /// An invisible line of a constraint container, at a margin from its start or end or at a
    /// percentage of its size, that other elements can be constrained to.
    /// </summary>
    public class GuidelineElement : IGuidelineElement
    {
        private IGuidelinePropertyImp guidelineImp;

        public GuidelineElement()
        {
            NativeElement = ComponentImplementorFactory.Instance.MakeNativeObject(this);
            guidelineImp = PropertyImplementorFactory.Instance.MakeProperty<IGuidelinePropertyImp>(this);
        }

        public IDisposable NativeElement { get; }

        public int BeginMargin
        {
            set => guidelineImp.BeginMargin = value;
        }

        public int EndMargin
        {
            set => guidelineImp.EndMargin = value;
        }

        public Orientation Orientation
        {
            set => guidelineImp.Orientation = value;
        }

        public float PercentMargin
        {
            set => guidelineImp.PercentMargin = value;
        }

        public void Dispose()
        {
            guidelineImp?.Dispose();
            guidelineImp = null;
        }
    }
}
