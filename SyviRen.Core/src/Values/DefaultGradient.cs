/*
 * Holds shared gradient definitions, each pairing an orientation with a color list taken from
 * GradientInfoColors when the class is first used.
 */
using Cyrodor.UI.Core.API.Graphic;
using SyviRen.Core.Values.ColorGetters.Styles;

namespace SyviRen.Core.Values
{
    public static class DefaultGradient
    {
        /// <summary>
        /// The fields are set once, in order, by the static initializer; readonly stops a field
        /// from being reassigned but not from having the GradientInfo it holds changed, and any
        /// such change is seen by every user of that field.
        /// </summary>
        public static readonly GradientInfo BASIC_GRADIENT = new GradientInfo
        {
            Orientation = GradientOrientation.TopBottom,
            ColorList = GradientInfoColors.GetInstance().Basic
        };
        public static readonly GradientInfo BLUE_GRADIENT = new GradientInfo
        {
            Orientation = GradientOrientation.TopBottom,
            ColorList = GradientInfoColors.GetInstance().Blue
        };
        public static readonly GradientInfo GREEN_GRADIENT = new GradientInfo
        {
            Orientation = GradientOrientation.TopBottom,
            ColorList = GradientInfoColors.GetInstance().Green
        };
        public static readonly GradientInfo ORANGE_GRADIENT = new GradientInfo
        {
            Orientation = GradientOrientation.TopBottom,
            ColorList = GradientInfoColors.GetInstance().Orange
        };
        public static readonly GradientInfo PINK_GRADIENT = new GradientInfo
        {
            Orientation = GradientOrientation.TopBottom,
            ColorList = GradientInfoColors.GetInstance().Pink
        };
        /// <summary>
        /// The only left-to-right gradient here; every other field runs top to bottom.
        /// </summary>
        public static readonly GradientInfo SHOWCASE_GRADIENT = new GradientInfo
        {
            Orientation = GradientOrientation.LeftRight,
            ColorList = GradientInfoColors.GetInstance().Showcase
        };
        public static readonly GradientInfo YELLOW_GRADIENT = new GradientInfo
        {
            Orientation = GradientOrientation.TopBottom,
            ColorList = GradientInfoColors.GetInstance().Yellow
        };
    }
}
