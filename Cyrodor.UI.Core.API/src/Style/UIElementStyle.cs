/*
 * A plain style object that stores layout and appearance values with defaults. ApplyToImplementor
 * copies them onto an element's style implementor in one call. Margin and Padding are write-only
 * shortcuts that set all four sides at once. Size, percentage and corner-radius values left at
 * zero are skipped during the copy, so the implementor keeps whatever it already had.
 */
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;

namespace Cyrodor.UI.Core.API.Style
{
    public class UIElementStyle : IUIElementStyleProxy
    {
        /// <summary>
        /// Defaults are a transparent background, a black border, all corners rounded, wrap sizing
        /// on both axes and full opacity; everything else starts at zero or its enum default.
        /// </summary>
        public Color BackgroundColor { get; set; } = Color.TRANSPARENT;

        public Color BorderColor { get; set; } = Color.BLACK;

        public int BorderWidth { get; set; }

        public float CornerRadius { get; set; }

        public Corners CornersWithRadius { get; set; } = Corners.All;

        public GradientInfo GradientInfo { get; set; }

        public int Height { get; set; }

        public SizeMode HeightMode { get; set; } = SizeMode.Wrap;

        public float HeightPercent { get; set; }

        public LayoutGravity HorizontalLayoutGravity { get; set; }

        /// <summary>
        /// Write-only: setting Margin = 8 makes all four sides 8, and callers read the individual
        /// sides instead.
        /// </summary>
        public int Margin
        {
            set
            {
                MarginBottom = value;
                MarginLeft = value;
                MarginTop = value;
                MarginRight = value;
            }
        }

        public int MarginBottom { get; set; }

        public int MarginLeft { get; set; }

        public int MarginRight { get; set; }

        public int MarginTop { get; set; }

        public float Opacity { get; set; } = 1f;

        public int Padding
        {
            set
            {
                PaddingBottom = value;
                PaddingLeft = value;
                PaddingTop = value;
                PaddingRight = value;
            }
        }

        public int PaddingBottom { get; set; }

        public int PaddingLeft { get; set; }

        public int PaddingRight { get; set; }

        public int PaddingTop { get; set; }

        public LayoutGravity VerticalLayoutGravity { get; set; }

        public Visibility Visibility { get; set; }

        public int Width { get; set; }

        public SizeMode WidthMode { get; set; } = SizeMode.Wrap;

        public float WidthPercent { get; set; }

        /// <summary>
        /// Unconditional values are copied first; the zero-guarded ones come last.
        /// </summary>
        public virtual void ApplyToImplementor(IUIElementStyleImplementor implementor)
        {
            implementor.BackgroundColor = BackgroundColor;
            implementor.BorderColor = BorderColor;
            implementor.BorderWidth = BorderWidth;

            implementor.HeightMode = HeightMode;
            implementor.WidthMode = WidthMode;

            implementor.HorizontalLayoutGravity = HorizontalLayoutGravity;
            implementor.VerticalLayoutGravity = VerticalLayoutGravity;
            implementor.Visibility = Visibility;
            implementor.Opacity = Opacity;

            // Padding and margin go through the four-side setters, so the implementor receives all
            // sides in one call each.
            implementor.SetPadding(PaddingLeft, PaddingTop, PaddingRight, PaddingBottom);
            implementor.SetMargin(MarginLeft, MarginTop, MarginRight, MarginBottom);

            implementor.GradientInfo = GradientInfo;

            implementor.CornersWithRadius = CornersWithRadius;
            // Zero means unset here: a style with Height 0 leaves the implementor's height
            // unchanged instead of forcing it to 0.
            if (Height != 0) implementor.Height = Height;
            if (Width != 0) implementor.Width = Width;
            // The radius is truncated before the check, so 0.5 is skipped while 1.5 is applied as
            // 1.5.
            if ((int) CornerRadius > 0) implementor.CornerRadius = CornerRadius;
            if (HeightPercent != 0) implementor.HeightPercent = HeightPercent;
            if (WidthPercent != 0) implementor.WidthPercent = WidthPercent;
        }

        public void SetMargin(int left, int top, int right, int bottom)
        {
            MarginLeft = left;
            MarginTop = top;
            MarginRight = right;
            MarginBottom = bottom;
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }
    }
}
