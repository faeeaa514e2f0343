/*
 * Describes a styled dialog's fill: a gradient, or a color, plus an optional image drawn at
 * ImageOpacity (default 1) and placed by ImageType.
 */
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Dialog
{
    public class StyledDialogBackground
    {
        public Color Color { get; set; }

        public GradientInfo Gradient { get; set; }

        public Image Image { get; set; }

        public DialogBackgroundImageType ImageType { get; set; }

        public float ImageOpacity { get; set; } = 1F;
    }
}
