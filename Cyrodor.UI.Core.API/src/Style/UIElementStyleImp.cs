/*
 * Implements the style implementor interface by routing each style value to where it lives for one
 * element. Size, gravity, visibility and opacity go straight to the element. Colours, border,
 * corners and gradient go to a graphic property implementor, and margins and padding go to their
 * own implementors. The three implementors are created through PropertyImplementorFactory whenever
 * Element is assigned, so Element must be set before any of these members are used. Dispose
 * releases the implementors and forgets the element.
 */
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Style
{
    public class UIElementStyleImp : IUIElementStyleImplementor
    {
        /// <summary>
        /// Element-backed properties dereference this field directly, so they need Element to be
        /// set and not yet disposed.
        /// </summary>
        private IUIElement element;

        /**
		 * IMPLEMENTORS
		 */
        private IGraphicPropertyImp graphicImp;

        /// <summary>
        /// The margin and padding implementors are also created per element in OnElementSet and
        /// replaced on each new assignment.
        /// </summary>
        private IMarginPropertyImp marginImp;
        private IPaddingPropertyImp paddingImp;

        /**
		 * Interface methods
		 */
        public Color BackgroundColor
        {
            // Graphic values are not stored here; reads and writes go to the graphic implementor
            // of the current element.
            get => graphicImp.BackgroundColor;
            set => graphicImp.BackgroundColor = value;
        }

        public Color BorderColor
        {
            get => graphicImp.BorderColor;
            set => graphicImp.BorderColor = value;
        }

        public int BorderWidth
        {
            get => graphicImp.BorderWidth;
            set => graphicImp.BorderWidth = value;
        }

        public float CornerRadius
        {
            get => graphicImp.CornerRadius;
            set => graphicImp.CornerRadius = value;
        }

        public Corners CornersWithRadius
        {
            get => graphicImp.CornersWithRadius;
            set => graphicImp.CornersWithRadius = value;
        }

        public IUIElement Element
        {
            get => element;
            // Each assignment, including reassigning the same element, runs OnElementSet and
            // replaces all three implementors.
            set
            {
                element = value;
                OnElementSet();
            }
        }

        public GradientInfo GradientInfo
        {
            get => graphicImp.GradientInfo;
            set => graphicImp.GradientInfo = value;
        }

        /// <summary>
        /// Size, percentage, gravity, visibility and opacity values pass through to the element
        /// itself rather than to an implementor.
        /// </summary>
        public int Height
        {
            get => element.Height;
            set => element.Height = value;
        }

        public SizeMode HeightMode
        {
            get => element.HeightMode;
            set => element.HeightMode = value;
        }

        public float HeightPercent
        {
            get => element.HeightPercent;
            set => element.HeightPercent = value;
        }

        public LayoutGravity HorizontalLayoutGravity
        {
            get => element.HorizontalLayoutGravity;
            set => element.HorizontalLayoutGravity = value;
        }

        public int Margin
        {
            // Write-only like the style's Margin; the margin implementor decides how one value
            // spreads to the four sides.
            set => marginImp.Margin = value;
        }

        public int MarginBottom
        {
            get => marginImp.MarginBottom;
            set => marginImp.MarginBottom = value;
        }

        public int MarginLeft
        {
            get => marginImp.MarginLeft;
            set => marginImp.MarginLeft = value;
        }

        public int MarginRight
        {
            get => marginImp.MarginRight;
            set => marginImp.MarginRight = value;
        }

        public int MarginTop
        {
            get => marginImp.MarginTop;
            set => marginImp.MarginTop = value;
        }

        public float Opacity
        {
            get => element.Opacity;
            set => element.Opacity = value;
        }

        public int Padding
        {
            set => paddingImp.Padding = value;
        }

        public int PaddingBottom
        {
            get => paddingImp.PaddingBottom;
            set => paddingImp.PaddingBottom = value;
        }

        public int PaddingLeft
        {
            get => paddingImp.PaddingLeft;
            set => paddingImp.PaddingLeft = value;
        }

        public int PaddingRight
        {
            get => paddingImp.PaddingRight;
            set => paddingImp.PaddingRight = value;
        }

        public int PaddingTop
        {
            get => paddingImp.PaddingTop;
            set => paddingImp.PaddingTop = value;
        }

        public LayoutGravity VerticalLayoutGravity
        {
            get => element.VerticalLayoutGravity;
            set => element.VerticalLayoutGravity = value;
        }

        public Visibility Visibility
        {
            get => element.Visibility;
            set => element.Visibility = value;
        }

        public int Width
        {
            get => element.Width;
            set => element.Width = value;
        }

        public SizeMode WidthMode
        {
            get => element.WidthMode;
            set => element.WidthMode = value;
        }

        public float WidthPercent
        {
            get => element.WidthPercent;
            set => element.WidthPercent = value;
        }

        /// <summary>
        /// The null-conditional calls let Dispose run when Element was never set or Dispose has
        /// already run; afterwards, property access throws until Element is set again.
        /// </summary>
        public virtual void Dispose()
        {
            element = null;
            graphicImp?.Dispose();
            graphicImp = null;

            paddingImp?.Dispose();
            paddingImp = null;

            marginImp?.Dispose();
            marginImp = null;
        }

        public void SetMargin(int left, int top, int right, int bottom)
        {
            // Forwards to the margin implementor as one call, so the four sides change together.
            marginImp.SetMargin(left, top, right, bottom);
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            paddingImp.SetPadding(left, top, right, bottom);
        }

        /// <summary>
        /// A virtual hook that runs on every Element assignment; overrides must call the base so
        /// that the graphic, padding and margin implementors exist.
        /// </summary>
        protected virtual void OnElementSet()
        {
            // Each implementor is made for the element just assigned, with the kind chosen by the
            // interface type argument.
            graphicImp = PropertyImplementorFactory.Instance.MakeProperty<IGraphicPropertyImp>(Element);
            paddingImp = PropertyImplementorFactory.Instance.MakeProperty<IPaddingPropertyImp>(Element);
            marginImp = PropertyImplementorFactory.Instance.MakeProperty<IMarginPropertyImp>(Element);
        }
    }
}
