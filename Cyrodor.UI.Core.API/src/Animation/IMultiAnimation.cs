namespace Cyrodor.UI.Core.API.Animation
{
    /// <summary>
    /// Represents an animation that handles more than one preset, in a 'Multi'/non-pipelined many presets invocation. 
    /// Combines the translation/scale/rotation/alpha presets so that they run together on a single element. 
    /// </summary>
    public interface IMultiAnimation : ITranslateAnimation, IScaleAnimation, IRotateAnimation, IAlphaAnimation
    {
        /// <summary>
        /// Specifies that rotation animation is used. 
        /// Relevant when rotation preset is used as part of a multi animation container execution. 
        /// </summary>
        bool IsRotateUsed { get; }

        /// <summary>
        /// Specifies whether the accompanying <see cref="IMultiAnimation"/> is scaling. 
        /// Scaling means continuous updating of the tender width and height. 
        /// </summary>
        bool IsScaleUsed { get; }

        /// <summary>
        /// Specifies whether the accompanying <see cref="IMultiAnimation"/> is translating. 
        /// Translation means moving with either or both of the X and Y axes.
        /// </summary>
        bool IsTranslateUsed { get; }

        /// <summary>
        /// Specifies whether the accompanying <see cref="IMultiAnimation"/> is animating the alpha value. 
        /// From alpha is not specified and always uses the current element's alpha value. 
        /// </summary>
        bool IsAlphaUsed { get; }
    }

    /// <summary>
    /// Determines how to rotate on a rotate transformation. 
    /// </summary>
    public enum RotateStrategy
    {
        /// <summary>
        /// Rotate the element by as specified amount. 
        /// Useful when exact rotation amount is unknown. 
        /// </summary>
        By,

        /// <summary>
        /// Rotate the element to a specific absolute rotation. 
        /// Useful when destination rotation is known, but the source rotation is missing or unknown. 
        /// </summary>
        To,

        /// <summary>
        /// Rotate the element from a specific absolute rotation to a diferent absolute rotation. 
        /// Useful when both of the starting point and destination rotation are known and constant.
        /// </summary>
        FromTo
    }

    /// <summary>
    /// Determines how to scale on a scale transformation.
    /// </summary>
    public enum ScaleStrategy
    {
        /// <summary>
        /// Scale the element by a specified amount. 
        /// Useful when exact scaling size is unknown. 
        /// </summary>
        By,

        /// <summary>
        /// Scale the element to a specified size. 
        /// Useful when destination scale is known, but the source scale is missing or unknown. 
        /// </summary>
        To,

        /// <summary>
        /// Scale the element from a specified size to a different size. 
        /// Useful when both of the starting point and destination scale are known and constant.
        /// </summary>
        FromTo
    }

    /// <summary>
    /// Relative ratios are not clamped by the code shown here. The default delegates pass -1 and 1
    /// to place the element a full view away.
    /// </summary>
    public enum TranslateStrategy
    {
        /// <summary>
        /// Translate the element by a specified amount. 
        /// Useful when exact translation amount is unknown. 
        /// </summary>
        By,

        /// <summary>
        /// Translate the element to a specified location. 
        /// Useful when destination location is known, but the source location is missing or unknown. 
        /// </summary>
        To,

        /// <summary>
        /// Translate the element from a specified location to a different location. 
        /// Useful when both of the starting point and destination locations are known and constant.
        /// </summary>
        FromTo,

        /// <summary>
        /// Translate the element from a specified ratio of a view to a different ratio of a view into the current element.
        /// Useful when the start ratio is unknwon until runtime as is the end location. This enables constant container location animating 
        /// e.g bound to another element. 
        /// Yields a good result when used with the animating containers API (<see cref="IUIElementContainer.UpdateConstraints(IConstraintSet)"/>) or when animated in cascade in a linear layout.
        /// </summary>
        RelativeFromRelativeTo
    }
}
