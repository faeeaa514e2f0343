namespace Cyrodor.UI.Core.API.Component.ContextualMenu
{
    /// <summary>
    /// The indicator orientation.
    /// </summary>
    public enum IndicatorOrientation
    {
        /// <summary>
        /// Indicator point down.
        /// </summary>
        Down,

        /// <summary>
        /// Indicator point left.
        /// </summary>
        Left,

        /// <summary>
        /// Indicator point right.
        /// </summary>
        Right,

        /// <summary>
        /// Indicator point up.
        /// </summary>
        Up
    }
}
